/*
 * Exposes a HomeVrgViewModel filled by the faker's Generate call, run once in the static
 * constructor.
 */
using VR.Tool.WpfApp.ViewModels.Fakers.Vrg;
using VR.Tool.WpfApp.ViewModels.Vrg;

namespace VR.Tool.WpfApp.DesignData.Vrg;

public static class HomeVrgViewDesignData
{
    static HomeVrgViewDesignData()
    {
        ViewModel = new HomeVrgViewModelFaker().Generate();
    }

    public static HomeVrgViewModel ViewModel { get; }
}
