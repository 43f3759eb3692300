/*
 * Tracks whether the settings tab is enabled. It starts disabled and, on each OpenedStateChanged,
 * takes the device's current IsOpened value. Until the first such event it stays disabled, even if
 * the device is already open.
 */
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.EventArguments;

namespace VR.Tool.WpfApp.ViewModels
{
    public class SettingsViewModel : ViewModelBase, IDisablesTab
    {
        private readonly IDevice _device;

        private bool _isTabEnabled = false;

        public SettingsViewModel(IDevice device)
        {
            _device = device;

            _device.OpenedStateChanged += (object sender, DeviceStateEventArgs e) => IsTabEnabled = _device.IsOpened;
        }

        public bool IsTabEnabled
        {
            get => _isTabEnabled;
            set => SetProperty(ref _isTabEnabled, value);
        }
    }
}
