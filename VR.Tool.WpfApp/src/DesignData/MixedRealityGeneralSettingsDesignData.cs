/*
 * Creates a MixedRealityGeneralSettingsViewModel once with its parameterless constructor and
 * exposes it as a read-only static property.
 */
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.DesignData;

public static class MixedRealityGeneralSettingsDesignData
{
    static MixedRealityGeneralSettingsDesignData()
    {
        ViewModel = new MixedRealityGeneralSettingsViewModel();
    }

    public static MixedRealityGeneralSettingsViewModel ViewModel { get; }
}
