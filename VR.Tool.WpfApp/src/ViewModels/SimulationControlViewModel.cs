/*
 * Lists view models for the simulated headsets and MR devices. Both properties are LINQ Select
 * projections, which are deferred. A view model is created for each device only when a sequence is
 * enumerated, and each new enumeration creates new view models that subscribe to the device events
 * again.
 */
using System.Collections.Generic;
using System.Linq;
using Selvelix.WPF.Utils.Helpers;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Device.Mocking;

namespace VR.Tool.WpfApp.ViewModels
{
    public class SimulationControlViewModel : ViewModelBase
    {
        public SimulationControlViewModel()
        {
            // Guarded by DesignerHelper.ThrowIfNotInDesigner; both lists stay null.
            DesignerHelper.ThrowIfNotInDesigner();

            SimulatedHeadsetDevices = null;
            SimulatedMrDevices = null;
        }

        public SimulationControlViewModel(IEnumerable<SimulatedHeadsetDevice> simulatedHeadsetDevices,
            IEnumerable<ISimulatedMrDevice> simulatedMrDevices)
        {
            SimulatedHeadsetDevices = simulatedHeadsetDevices.Select(d => new SimulatedDeviceViewModel(d));
            SimulatedMrDevices = simulatedMrDevices.Select(d => new SimulatedMrDeviceViewModel(d));
        }

        public IEnumerable<SimulatedDeviceViewModel> SimulatedHeadsetDevices { get; }

        public IEnumerable<SimulatedMrDeviceViewModel> SimulatedMrDevices { get; }
    }
}
