/*
 * Generates one SimulationControlViewModel from its faker when the class is first used and exposes
 * it through a read-only static property.
 */
using System.Windows.Media.Media3D;
using VR.Tool.WpfApp.ViewModels;
using VR.Tool.WpfApp.ViewModels.Fakers;

namespace VR.Tool.WpfApp.DesignData;

public static class SimulationControlDesignData
{
    static SimulationControlDesignData()
    {
        ViewModel = new SimulationControlViewModelFaker().Generate();
    }

    public static SimulationControlViewModel ViewModel { get; }
}
