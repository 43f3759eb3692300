/*
 * Holds headset state and actions for binding: device identity values, a wrapped audio parameter,
 * a display direct-mode flag pair, a driver-enabled flag and commands to copy identity, lock
 * firmware, factory reset, restart, toggle direct mode and enable or disable the driver. The
 * constructor takes the device values once, builds the commands and subscribes to device
 * open/close, direct-mode and installer events. The open state drives the rest: on open the
 * firmware lock status is queried and then direct-mode capability is read, and on close both are
 * cleared, which disables the lock and direct-mode commands through their can-execute checks. Most
 * device and installer calls are wrapped so failures are logged and shown in an error popup
 * instead of reaching the caller.
 */
using Microsoft.Extensions.Logging;
using Selvelix.Common;
using Selvelix.Common.Bindable;
using Selvelix.Common.Extensions;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using System;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Enums.Display;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Enums;
using VR.Tool.Device.Models;
using VR.Tool.Installer.Exceptions;
using VR.Tool.Installer.Interfaces;
using VR.Tool.WpfApp.Exceptions;
using VR.Tool.WpfApp.Factories;
using VR.Tool.WpfApp.Providers;
using VR.Tool.WpfApp.Services;

namespace VR.Tool.WpfApp.ViewModels.FullTool.Qa
{
    public partial class QaHeadsetViewModel : BindableBase
    {
        #region Private Fields

        private readonly ILogger<QaHeadsetViewModel> _logger;
        private readonly IDevice _device;
        private readonly IDisplayDetector _displayDetector;
        private readonly IInstallerService _installerService;
        private readonly IPopupWindowProvider _popupWindowProvider;
        private readonly IWaitForReconnectDialogProvider _waitForReconnectDialogProvider;

        /// <summary>
        /// Null until the first successful read after the device opens, and reset to null whenever
        /// it closes; LockFirmwareCommand is enabled only for UnsafeCanLock.
        /// </summary>
        private FirmwareLockStatus? _firmwareLockStatus;
        private bool _isSteamVrEnabled;
        /// <summary>
        /// Both direct-mode flags start false; they change through CheckDirectMode, the close
        /// handler, the detector's change event (enabled flag only) or a failed toggle.
        /// </summary>
        private bool _isDisplayDirectModeEnabled = false;
        private bool _isDisplayDirectModeSupported = false;

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Builds an instance with no dependencies: fields, device values and commands all stay
        /// null, so none of the commands or handlers can run on it.
        /// </summary>
        public QaHeadsetViewModel()
        {
        }

        public QaHeadsetViewModel(
            ILogger<QaHeadsetViewModel> logger,
            IDevice device,
            IDisplayDetector displayDetector,
            IInstallerService installerService,
            IPopupWindowProvider popupWindowProvider,
            IWaitForReconnectDialogProvider waitForReconnectDialogProvider,
            IResettingDeviceParameterFactory resettingDeviceParameterFactory)
        {
            _logger = logger;
            _device = device;
            _displayDetector = displayDetector;
            _installerService = installerService;
            _popupWindowProvider = popupWindowProvider;
            _waitForReconnectDialogProvider = waitForReconnectDialogProvider;

            // The device's value objects are stored as given; the view model does not fetch them
            // again later.
            SerialNumber = _device.SerialNumber;
            HardwareId = _device.HardwareId;
            FirmwareVersion = _device.FirmwareVersion;
            Bootloader = _device.BootloaderVersion;

            CopyCommand = new RelayCommand(_ => CopyToClipboard());

            // Locking is only offered while the status reads UnsafeCanLock; a null status (device
            // closed or query failed) keeps the command disabled.
            LockFirmwareCommand = new RelayCommand(async _ => await OnLockFirmwareAsync(), () => FirmwareLockStatus == VR.Tool.Device.Enums.FirmwareLockStatus.UnsafeCanLock);

            FactoryResetCommand = new RelayCommand(async _ => await OnFactoryResetAsync());

            RestartDeviceCommand = new RelayCommand(async _ => await OnResetDeviceAsync());

            // Enabled only while the device is open and CheckDirectMode has marked direct mode
            // supported; closing the device clears that flag as well.
            ToggleDisplayDirectModeCommand = new RelayCommand(c => OnToggleDisplayDirectMode(), () => _device.IsOpened && IsDisplayDirectModeSupported);
            ToggleSteamVrCommand = new RelayCommand(async _ => await OnToggleSteamVrAsync());

            IsHmdAudioEnabled = resettingDeviceParameterFactory.Create(_device.IsSoundEnabled, true);

            // The enabled flag is read only when the installed state is known, and then it must be
            // non-null or Guard fails; otherwise IsSteamVrEnabled stays false until
            // SteamVrInfoRecieved fires.
            if (_installerService.IsSteamVrDriverInstalled.HasValue)
            {
                Guard.IsNotNullInContext(_installerService.IsSteamVrDriverEnabled, "_installerService.IsSteamVrDriverEnabled");
                IsSteamVrEnabled = _installerService.IsSteamVrDriverEnabled.Value;
            }

            // Subscribing last means the handlers only see a fully built instance. Lock status and
            // direct-mode capability are not read in the constructor; they are filled in when the
            // open state changes.
            _device.OpenedStateChanged += Device_OpenedStateChangedAsync;
            _displayDetector.DirectModeChanged += DisplayDetector_DirectModeChanged;
            _installerService.SteamVrInfoRecieved += InstallerService_SteamVrInfoRecieved;
        }

        #endregion Constructor

        #region Public Properties

        public IDeviceValue<string> SerialNumber { get; init; }

        public IDeviceValue<string> HardwareId { get; init; }

        public IDeviceValue<FirmwareVersion> FirmwareVersion { get; init; }

        public IDeviceValue<FirmwareVersion> Bootloader { get; init; }

        public ICommand CopyCommand { get; }

        public ICommand LockFirmwareCommand { get; }

        public ICommand FactoryResetCommand { get; }

        public ICommand RestartDeviceCommand { get; }

        public ICommand ToggleDisplayDirectModeCommand { get; }

        public ICommand ToggleSteamVrCommand { get; init; }

        public IDeviceParameter<bool> IsHmdAudioEnabled { get; init; }

        public bool IsSteamVrEnabled
        {
            get => _isSteamVrEnabled;
            set => SetProperty(ref _isSteamVrEnabled, value);
        }

        public bool IsDisplayDirectModeEnabled
        {
            get => _isDisplayDirectModeEnabled;
            set => SetProperty(ref _isDisplayDirectModeEnabled, value);
        }

        public bool IsDisplayDirectModeSupported
        {
            get => _isDisplayDirectModeSupported;
            set => SetProperty(ref _isDisplayDirectModeSupported, value);
        }

        public FirmwareLockStatus? FirmwareLockStatus
        {
            get => _firmwareLockStatus;
            set => SetProperty(ref _firmwareLockStatus, value);
        }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// The restart is passed as a delegate, so the reconnect-wait provider decides when it runs
        /// relative to its wait; exceptions from it are not caught here.
        /// </summary>
        private async Task OnResetDeviceAsync()
        {
            await _waitForReconnectDialogProvider.WaitForReconnectAsync(() => _device.ResetHeadsetAsync());
        }

        /// <summary>
        /// The headset restores its stored settings and restarts, so the reconnect is awaited as for a reset.
        /// </summary>
        private async Task OnFactoryResetAsync()
        {
            await _waitForReconnectDialogProvider.WaitForReconnectAsync(() => _device.FactoryResetAsync());
        }

        /// <summary>
        /// Asks for Yes/No confirmation first, and a No returns before any device call. After
        /// locking, the status is re-read so LockFirmwareCommand's can-execute check sees the new
        /// state. A failure in either the lock or the re-read shows the same error; if only the
        /// re-read fails, FirmwareLockStatus keeps its old value.
        /// </summary>
        private async Task OnLockFirmwareAsync()
        {
            var result = _popupWindowProvider.ShowDecisionAndGetResult(TranslationManager.Instance.Translate("FullTool_Admin_FirmwareLockConfirmation"), PopupButtonType.Yes, PopupButtonType.No);
            if (!result)
            {
                return;
            }

            try
            {
                await _device.LockFirmwareAsync();
                FirmwareLockStatus = await _device.GetFirmwareLockStatusAsync();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, TranslationManager.Instance.Translate("FullTool_Admin_LockingFirmwareError"));
                _popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_LockingFirmwareError"));
            }
        }

        /// <summary>
        /// Sends the current IsDisplayDirectModeEnabled value as the requested state. On
        /// SetDirectModeException the flag is set to the state the exception reports; on any other
        /// exception it is inverted, e.g. requested true plus an unrelated error leaves it false.
        /// Either way the error is logged and shown in a popup.
        /// </summary>
        private void OnToggleDisplayDirectMode()
        {
            try
            {
                _displayDetector.ToggleDisplayDirectMode(IsDisplayDirectModeEnabled);
            }
            catch (SetDirectModeException ex)
            {
                IsDisplayDirectModeEnabled = ex.CurrentState;

                _logger.LogError(ex, TranslationManager.Instance.Translate("FullTool_Admin_DisplayConfiguration_DirectMode_ToggleFailed"));
                _popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_DisplayConfiguration_DirectMode_ToggleFailed"));
            }
            catch (Exception ex)
            {
                IsDisplayDirectModeEnabled = !IsDisplayDirectModeEnabled;

                _logger.LogError(ex, TranslationManager.Instance.Translate("FullTool_Admin_DisplayConfiguration_DirectMode_UnexpectedError"));
                _popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_DisplayConfiguration_DirectMode_UnexpectedError"));
            }
        }

        /// <summary>
        /// Copies four lines: serial number, hardware id, firmware version number and bootloader
        /// version number. A null version object gives an empty line, so with no firmware read the
        /// clipboard holds the serial, the id, an empty line and the bootloader number.
        /// </summary>
        private void CopyToClipboard()
        {
            var builder = new StringBuilder();
            builder.AppendLine(SerialNumber.Value);
            builder.AppendLine(HardwareId.Value);
            builder.AppendLine(FirmwareVersion.Value?.VersionNumber.ToString() ?? string.Empty);
            builder.AppendLine(Bootloader.Value?.VersionNumber.ToString() ?? string.Empty);

            Clipboard.SetText(builder.ToString());
        }

        /// <summary>
        /// The current IsSteamVrEnabled value picks the action: true enables the driver, false
        /// disables it. Installation exceptions are reported with their InstallationStatus and
        /// other exceptions with their message; after a failure the flag is left as it was.
        /// </summary>
        private async Task OnToggleSteamVrAsync()
        {
            if (IsSteamVrEnabled)
            {
                try
                {
                    await _installerService.EnableSteamVrDriverAsync();
                }
                catch (SteamVRInstallationException ex)
                {
                    _logger.LogError(ex, $"Error in enabling SteamVR driver - Status: {ex.InstallationStatus}.");
                    _popupWindowProvider.ShowErrorAndWaitForClose($"Error in enabling SteamVR driver - Status: {ex.InstallationStatus}.");
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Error in enabling SteamVR driver");
                    _popupWindowProvider.ShowErrorAndWaitForClose("Error in enabling SteamVR driver - " + ex.Message);
                }
            }
            else
            {
                try
                {
                    await _installerService.DisableSteamVrDriverAsync();
                }
                catch (SteamVRInstallationException ex)
                {
                    _logger.LogError(ex, $"Error in disabling SteamVR driver - Status: {ex.InstallationStatus}.");
                    _popupWindowProvider.ShowErrorAndWaitForClose($"Error in disabling SteamVR driver - Status: {ex.InstallationStatus}.");
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Error in disabling SteamVR driver");
                    _popupWindowProvider.ShowErrorAndWaitForClose("Error in disabling SteamVR driver - " + ex.Message);
                }
            }
        }

        #endregion Private Methods

        #region Event Handlers

        /// <summary>
        /// Both callees catch all exceptions, so nothing escapes this async void handler. The
        /// status is queried first and direct mode is checked afterwards, even when the status read
        /// failed. On close, clearing the three values disables LockFirmwareCommand and
        /// ToggleDisplayDirectModeCommand.
        /// </summary>
        private async void Device_OpenedStateChangedAsync(object? sender, DeviceStateEventArgs e)
        {
            if (_device.IsOpened)
            {
                await GetFirmwareLockStatusAsync();
                CheckDirectMode();
            }
            else
            {
                FirmwareLockStatus = null;
                IsDisplayDirectModeSupported = false;
                IsDisplayDirectModeEnabled = false;
            }
        }

        /// <summary>
        /// Leaves FirmwareLockStatus unchanged on failure, so after an open that follows a close it
        /// stays null.
        /// </summary>
        private async Task GetFirmwareLockStatusAsync()
        {
            try
            {
                FirmwareLockStatus = await _device.GetFirmwareLockStatusAsync();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, TranslationManager.Instance.Translate("FullTool_Admin_GetFirmwareLockStatusError"));
                _popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_GetFirmwareLockStatusError"));
            }
        }

        /// <summary>
        /// Maps capability to the two flags: NotSupported gives false/false, Capable gives
        /// true/false and Enabled gives true/true, while any other value leaves both unchanged. A
        /// failed query clears both, which keeps the toggle command disabled.
        /// </summary>
        private void CheckDirectMode()
        {
            try
            {
                var capability = _displayDetector.GetDisplayDirectModeCapability();
                switch (capability)
                {
                    case DirectModeCapability.NotSupported:
                        IsDisplayDirectModeSupported = false;
                        IsDisplayDirectModeEnabled = false;
                        break;
                    case DirectModeCapability.Capable:
                        IsDisplayDirectModeSupported = true;
                        IsDisplayDirectModeEnabled = false;
                        break;
                    case DirectModeCapability.Enabled:
                        IsDisplayDirectModeSupported = true;
                        IsDisplayDirectModeEnabled = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                IsDisplayDirectModeSupported = false;
                IsDisplayDirectModeEnabled = false;
                _logger.LogError(ex, TranslationManager.Instance.Translate("FullTool_Admin_DisplayConfiguration_DirectMode_GetStatusError"));
                _popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_DisplayConfiguration_DirectMode_GetStatusError"));
            }
        }

        /// <summary>
        /// A null enabled state is shown as disabled instead of keeping the previous value.
        /// </summary>
        private void InstallerService_SteamVrInfoRecieved(object? sender, EventArgs e)
        {
            IsSteamVrEnabled = _installerService.IsSteamVrDriverEnabled ?? false;
        }

        /// <summary>
        /// Only the enabled flag follows external changes; the supported flag is left to
        /// CheckDirectMode.
        /// </summary>
        private void DisplayDetector_DirectModeChanged(object? sender, ValueChangedEventArgs<bool> e)
        {
            IsDisplayDirectModeEnabled = e.NewValue;
        }

        #endregion Event Handlers
    }
}
