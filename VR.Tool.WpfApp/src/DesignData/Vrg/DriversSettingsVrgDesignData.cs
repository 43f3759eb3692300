/*
 * Exposes one default-constructed DriversSettingsVrgViewModel, created once by the static
 * constructor on first use.
 */
using VR.Tool.WpfApp.ViewModels.Vrg;

namespace VR.Tool.WpfApp.DesignData.Vrg;

public static class DriversSettingsVrgDesignData
{
    static DriversSettingsVrgDesignData()
    {
        ViewModel = new DriversSettingsVrgViewModel();
    }

    public static DriversSettingsVrgViewModel ViewModel { get; }
}
