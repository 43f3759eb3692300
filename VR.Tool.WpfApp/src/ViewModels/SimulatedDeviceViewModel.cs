/*
 * Drives one simulated headset for the simulation controls. SwitchDeviceState removes the device
 * when it is connected and adds it otherwise, awaiting the delayed add or remove. The device's
 * add, remove and close events each raise PropertyChanged for IsConnected, so the binding follows
 * the device's own notifications.
 */
using System;
using System.Windows.Input;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Helpers;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Device.Mocking;

namespace VR.Tool.WpfApp.ViewModels
{
    public class SimulatedDeviceViewModel : ViewModelBase
    {
        private readonly SimulatedHeadsetDevice _simulatedHeadsetDevice;

        public SimulatedDeviceViewModel()
        {
            // Guarded by DesignerHelper.ThrowIfNotInDesigner. It leaves the device and command
            // null, so the properties that read the device need the other constructor.
            DesignerHelper.ThrowIfNotInDesigner();

            _simulatedHeadsetDevice = null;
            SwitchDeviceState = null;
        }

        public SimulatedDeviceViewModel(SimulatedHeadsetDevice simulatedHeadsetDevices)
        {
            _simulatedHeadsetDevice = simulatedHeadsetDevices;

            // Branches on the connection state read when the command runs. The async lambda
            // returns control to the UI while the delay is awaited.
            SwitchDeviceState = new RelayCommand(async param =>
            {
                var device = _simulatedHeadsetDevice;

                if (device.IsConnected)
                {
                    await device.RemoveWithDelayAsync();
                } else
                {
                    await device.AddDeviceDelayedAsync();
                }
            });

            simulatedHeadsetDevices.AddToSystem += DeviceConnectionChanged;
            simulatedHeadsetDevices.Closed += SimulatedHeadsetDevices_Closed;
            simulatedHeadsetDevices.RemoveFromSystem += DeviceConnectionChanged;

            // Raised once at construction; the three handlers above keep it current afterwards.
            OnPropertyChanged(nameof(IsConnected));
        }

        public string SerialNumber => _simulatedHeadsetDevice.SerialNumber;

        public bool IsConnected => _simulatedHeadsetDevice.IsConnected;

        /// <summary>
        /// Maps the device's boolean capability flag to one of two fixed display labels.
        /// </summary>
        public string UltraleapCapability => _simulatedHeadsetDevice.HasUltraleap ? "With Ulraleap" : "Without Ultraleap";

        public bool TestSensorConnected
        {
            get => _simulatedHeadsetDevice.TestSensorConnected;
            // Writes straight through to the device; this view model raises no PropertyChanged for
            // it.
            set => _simulatedHeadsetDevice.TestSensorConnected = value;
        }

        public ICommand SwitchDeviceState { get; }

        private void DeviceConnectionChanged(object sender, SimulatedHeadsetDeviceEventArgs e)
        {
            OnPropertyChanged(nameof(IsConnected));
        }

        private void SimulatedHeadsetDevices_Closed(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(IsConnected));
        }
    }
}
