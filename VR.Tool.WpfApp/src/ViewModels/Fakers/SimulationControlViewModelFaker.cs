/*
 * Fakes the simulation control view model with a list of two simulated headset devices, drawn from
 * a fresh device faker on each generate.
 */
using Selvelix.Common.Fakers;
using SimulationControlViewModel = VR.Tool.WpfApp.ViewModels.SimulationControlViewModel;

namespace VR.Tool.WpfApp.ViewModels.Fakers;

public sealed class SimulationControlViewModelFaker : BaseBogusFaker<SimulationControlViewModel>
{
    public SimulationControlViewModelFaker()
    {
        Bogus.RuleFor(m => m.SimulatedHeadsetDevices,
            _ => Many<SimulatedDeviceViewModel>(new SimulatedDeviceViewModelFaker(), 2).ToList());
    }
}
