/*
 * Drives one simulated MR device. SwitchDeviceState removes it when connected and adds it
 * otherwise, calling the device synchronously. Add and remove events raise PropertyChanged for
 * IsConnected; unlike the headset view model, this one watches no close event.
 */
using System.Windows.Input;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Helpers;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Device.Mocking;

namespace VR.Tool.WpfApp.ViewModels
{
    public class SimulatedMrDeviceViewModel : ViewModelBase
    {
        private readonly ISimulatedMrDevice _simulatedMrDevice;

        public SimulatedMrDeviceViewModel()
        {
            // Guarded by DesignerHelper.ThrowIfNotInDesigner. With the device null, SerialNumber
            // and IsConnected need the other constructor.
            DesignerHelper.ThrowIfNotInDesigner();

            _simulatedMrDevice = null;
            SwitchDeviceState = null;
        }

        public SimulatedMrDeviceViewModel(ISimulatedMrDevice simulatedMrDevices)
        {
            _simulatedMrDevice = simulatedMrDevices;

            // The connection state is read from the device on each run, so a click always picks
            // the opposite of the current state.
            SwitchDeviceState = new RelayCommand(_ =>
            {
                var device = _simulatedMrDevice;

                if (device.IsConnected)
                {
                    device.RemoveDevice();
                } else
                {
                    device.AddDevice();
                }
            });

            simulatedMrDevices.AddToSystem += DeviceConnectionChanged;
            simulatedMrDevices.RemoveFromSystem += DeviceConnectionChanged;
        }

        public string SerialNumber => _simulatedMrDevice.SerialNumber;

        public bool IsConnected => _simulatedMrDevice.IsConnected;

        public ICommand SwitchDeviceState { get; }

        private void DeviceConnectionChanged(object sender, SimulatedMrDeviceEventArgs e)
        {
            OnPropertyChanged(nameof(IsConnected));
        }
    }
}
