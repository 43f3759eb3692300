/*
 * Binds the virtual desktop settings and an on/off toggle to the system service. The display
 * registers are taken from the virtual desktop object once, in the constructor. The toggle command
 * starts or stops the desktop based on ShowVirtualDesktop. The service's running-status event and
 * a status query, made when the device opens or closes, then write the real state back into that
 * property.
 */
#nullable enable
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Windows.Input;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Core.Services;
using VR.Tool.Device.EventArguments;
using VR.Tool.WpfApp.Factories;

namespace VR.Tool.WpfApp.ViewModels
{
    public class VirtualDesktopSettingsViewModel : ViewModelBase
    {
        private readonly IDevice _device;
        private readonly ISystemService _systemService;
        private bool _showVirtualDesktop;

        public VirtualDesktopSettingsViewModel(IDevice device, ISystemService systemService, IVirtualDesktop virtualDesktop,
                                               ICommandFactory commandFactory)
        {
            _systemService = systemService;
            _device = device;
            Rounding = virtualDesktop.Rounding;
            Alpha = virtualDesktop.Alpha;
            PixelsPerMeter = virtualDesktop.PixelsPerMeter;
            SingleDesktop = virtualDesktop.SingleDesktop;
            _systemService.VirtualDesktopRunningStatusChanged += SystemService_VirtualDesktopRunningStatusChanged;
            // After the device opens or closes, the running state is asked for again instead of
            // being assumed.
            _device.OpenedStateChanged += Device_OpenedStateChangedAsync;

            // Toggle and reset position come from the command factory's runtime running command,
            // while restore defaults is a plain RelayCommand that the factory does not wrap.
            ToggleVirtualDesktopCommand = commandFactory.CreateRuntimeRunningCommand(async _ => await OnToggleVirtualDesktopAsync());
            RestoreDefaultsCommand = new RelayCommand(p => RestoreDefaultValues());
            ResetPositionCommand =
                commandFactory.CreateRuntimeRunningCommand(p => _systemService.VirtualDesktopResetPose());
        }

        public bool ShowVirtualDesktop
        {
            get => _showVirtualDesktop;
            set => SetProperty(ref _showVirtualDesktop, value);
        }

        [SuppressMessage("Minor Code Smell", "S1144:Unused private types or members should be removed", Justification = "Used in XAML")]
        public IDoubleRegister Rounding { get; }
        [SuppressMessage("Minor Code Smell", "S1144:Unused private types or members should be removed", Justification = "Used in XAML")]
        public IDoubleRegister Alpha { get; }
        [SuppressMessage("Minor Code Smell", "S1144:Unused private types or members should be removed", Justification = "Used in XAML")]
        public IIntegerRegister PixelsPerMeter { get; }
        [SuppressMessage("Minor Code Smell", "S1144:Unused private types or members should be removed", Justification = "Used in XAML")]
        public IBoolRegister SingleDesktop { get; }

        public ICommand ToggleVirtualDesktopCommand { get; }
        public ICommand ResetPositionCommand { get; }
        public ICommand RestoreDefaultsCommand { get; }

        /// <summary>
        /// SingleDesktop is not reset here; only rounding, alpha and pixels per meter return to
        /// their defaults.
        /// </summary>
        private void RestoreDefaultValues()
        {
            Rounding.ResetToDefault();
            Alpha.ResetToDefault();
            PixelsPerMeter.ResetToDefault();
        }

        private async Task OnToggleVirtualDesktopAsync()
        {
            // The toggle's current value decides the action: true starts the desktop and false
            // stops it.
            if (ShowVirtualDesktop)
            {
                // The toggle is corrected only when the service raises its running status event.
                await _systemService.StartVirtualDesktopAsync();
            }
            else
            {
                await _systemService.StopVirtualDesktopAsync();
            }
        }

        private void SystemService_VirtualDesktopRunningStatusChanged(object? sender, RunningStatusEventArgs e)
        {
            // The reported state overwrites whatever value the toggle currently holds.
            ShowVirtualDesktop = e.IsRunning;
        }

        private async void Device_OpenedStateChangedAsync(object? sender, EventArgs e)
        {
            // This is async void, so the property is set whenever the status query finishes, after
            // the event handler has already returned.
            ShowVirtualDesktop = await _systemService.GetVirtualDesktopStatusAsync();
        }
    }
}
