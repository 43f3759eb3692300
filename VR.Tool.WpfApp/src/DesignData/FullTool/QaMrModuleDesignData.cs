/*
 * Exposes one default-constructed QaMrModuleViewModel, created once by the static constructor.
 */
using VR.Tool.WpfApp.ViewModels.FullTool.Qa;

namespace VR.Tool.WpfApp.DesignData.FullTool;

public static class QaMrModuleDesignData
{
    static QaMrModuleDesignData()
    {
        ViewModel = new QaMrModuleViewModel();
    }

    public static QaMrModuleViewModel ViewModel { get; }
}
