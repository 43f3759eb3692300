/*
 * Creates a PolhemusSettingsViewModel once with its parameterless constructor and exposes it as a
 * read-only static property.
 */
using VR.Tool.Core.Models.Registers;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.DesignData;

public static class PolhemusSettingsDesignData
{
    static PolhemusSettingsDesignData()
    {
        ViewModel = new PolhemusSettingsViewModel();
    }

    public static PolhemusSettingsViewModel ViewModel { get; }
}
