/*
 * Creates a ScreenSettingsViewModel once with its parameterless constructor and exposes it
 * read-only.
 */
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.DesignData;

public static class ScreenSettingsDesignData
{
    static ScreenSettingsDesignData()
    {
        ViewModel = new ScreenSettingsViewModel();
    }

    public static ScreenSettingsViewModel ViewModel { get; }
}
