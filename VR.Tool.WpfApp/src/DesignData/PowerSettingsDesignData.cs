/*
 * Creates one PowerSettingsViewModel with its parameterless constructor and exposes it through a
 * read-only static property.
 */
using VR.Tool.Core.Models.Registers;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.DesignData;

public static class PowerSettingsDesignData
{
    static PowerSettingsDesignData()
    {
        ViewModel = new PowerSettingsViewModel();
    }

    public static PowerSettingsViewModel ViewModel { get; }
}
