/*
 * Exposes one default-constructed DebugViewModel, built once by the static constructor.
 */
using VR.Tool.WpfApp.ViewModels.FullTool;

namespace VR.Tool.WpfApp.DesignData.Vrg;

public static class DebugDesignData
{
    static DebugDesignData()
    {
        ViewModel = new DebugViewModel();
    }

    public static DebugViewModel ViewModel { get; }
}
