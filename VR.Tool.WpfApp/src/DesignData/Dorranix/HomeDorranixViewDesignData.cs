/*
 * Exposes a HomeDorranixViewModel filled by the faker's Generate call, which runs once when the
 * static constructor fires.
 */
using VR.Tool.WpfApp.ViewModels.Fakers.Dorranix;
using VR.Tool.WpfApp.ViewModels.Dorranix;

namespace VR.Tool.WpfApp.DesignData.Dorranix;

public static class HomeDorranixViewDesignData
{
    static HomeDorranixViewDesignData()
    {
        ViewModel = new HomeDorranixViewModelFaker().Generate();
    }

    public static HomeDorranixViewModel ViewModel { get; }
}
