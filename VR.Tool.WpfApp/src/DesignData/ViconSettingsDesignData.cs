/*
 * Creates a ViconSettingsViewModel once with its parameterless constructor and exposes it
 * read-only.
 */
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.DesignData;

public static class ViconSettingsDesignData
{
    static ViconSettingsDesignData()
    {
        ViewModel = new ViconSettingsViewModel();
    }

    public static ViconSettingsViewModel ViewModel { get; }
}
