/*
 * Creates an OptitrackSettingsViewModel once with its parameterless constructor and exposes it
 * read-only.
 */
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.DesignData;

public static class OptitrackSettingsDesignData
{
    static OptitrackSettingsDesignData()
    {
        ViewModel = new OptitrackSettingsViewModel();
    }

    public static OptitrackSettingsViewModel ViewModel { get; }
}
