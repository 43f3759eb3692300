/*
 * Fakes a simulated device view model with a random connection flag and a random word as its
 * serial number.
 */
using Selvelix.Common.Fakers;

namespace VR.Tool.WpfApp.ViewModels.Fakers;

public sealed class SimulatedDeviceViewModelFaker : BaseBogusFaker<SimulatedDeviceViewModel>
{
    public SimulatedDeviceViewModelFaker()
    {
        Bogus.RuleFor(m => m.IsConnected, f => f.Random.Bool());
        Bogus.RuleFor(m => m.SerialNumber, f => f.System.Random.Word());
    }
}
