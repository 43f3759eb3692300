/*
 * Exposes one default DriversSettingsDorranixViewModel from the static constructor; its public
 * setter lets callers replace it.
 */
using VR.Tool.WpfApp.ViewModels.Dorranix;

namespace VR.Tool.WpfApp.DesignData.Dorranix;

public static class DriversSettingsDorranixDesignData
{
    static DriversSettingsDorranixDesignData()
    {
        ViewModel = new DriversSettingsDorranixViewModel();
    }

    public static DriversSettingsDorranixViewModel ViewModel { get; set; }
}
