/*
 * Exposes a read-only static OverviewSettingsDorranixViewModel built by its parameterless
 * constructor; the class itself is not declared static.
 */
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.DesignData;

public class OverviewSettingsDorranixDesignData
{
    static OverviewSettingsDorranixDesignData()
    {
        ViewModel = new OverviewSettingsDorranixViewModel();
    }

    public static OverviewSettingsDorranixViewModel ViewModel { get; }
}
