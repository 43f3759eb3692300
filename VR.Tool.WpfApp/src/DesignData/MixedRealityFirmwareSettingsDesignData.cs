/*
 * Creates a MixedRealityFirmwareSettingsViewModel once with its parameterless constructor and
 * exposes it as a read-only static property.
 */
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.DesignData;

public static class MixedRealityFirmwareSettingsDesignData
{
    static MixedRealityFirmwareSettingsDesignData()
    {
        ViewModel = new MixedRealityFirmwareSettingsViewModel();
    }

    public static MixedRealityFirmwareSettingsViewModel ViewModel { get; }
}
