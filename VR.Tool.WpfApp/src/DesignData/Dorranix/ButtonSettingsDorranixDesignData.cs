/*
 * Exposes one default-constructed ButtonSettingsDorranixViewModel, built by the static constructor
 * before the class is first used.
 */
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.DesignData.Dorranix;

public static class ButtonSettingsDorranixDesignData
{
    static ButtonSettingsDorranixDesignData()
    {
        ViewModel = new ButtonSettingsDorranixViewModel();
    }

    public static ButtonSettingsDorranixViewModel ViewModel { get; }
}
