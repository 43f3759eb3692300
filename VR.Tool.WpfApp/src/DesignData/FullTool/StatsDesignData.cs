/*
 * Exposes one default-constructed StatsViewModel, built once by the static constructor.
 */
using VR.Tool.WpfApp.ViewModels.FullTool;

namespace VR.Tool.WpfApp.DesignData.FullTool;

public static class StatsDesignData
{
    static StatsDesignData()
    {
        ViewModel = new StatsViewModel();
    }

    public static StatsViewModel ViewModel { get; }
}
