/*
 * Exposes a single default-constructed ButtonSettingSectionViewModel, built once by the static
 * constructor on first use.
 */
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.DesignData.Dorranix;

public static class ButtonSettingsSectionDesignData
{
    static ButtonSettingsSectionDesignData()
    {
        ViewModel = new ButtonSettingSectionViewModel();
    }

    public static ButtonSettingSectionViewModel ViewModel { get; }
}
