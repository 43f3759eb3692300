/*
 * Shows and edits servo IPD positions of a device. When the device opens, one IPD request fills
 * the limits, both panel positions, focus and the adjustable flag; closing or a failed request
 * clears them all. IpdChanged events then refresh positions and focus. The two offset commands
 * shift one side and clamp it to the loaded limits, and every command sends both sides through
 * SetIpdValues.
 */
using System;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using Selvelix.Common;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Exceptions;
using VR.Tool.Device.Models.DeviceCommunicationModels.Requests;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;

namespace VR.Tool.WpfApp.ViewModels.FullTool.Qa
{
    public class QaServoIpdViewModel : ViewModelBase
    {
        private readonly ILogger<QaServoIpdViewModel> _logger;
        private readonly IDevice _device;
        private readonly IPopupWindowProvider _popupWindowProvider;

        /// <summary>
        /// Null means not loaded: these stay null until an open device answers, and return to null
        /// on close or error.
        /// </summary>
        private uint? _servoIpdLeft;
        private uint? _servoIpdRight;
        private uint? _servoIpdMaximum;
        private uint? _servoIpdMinimum;
        private uint? _focus;
        private bool _isIpdSettingEnabled = false;

        // For XAML Designer
        public QaServoIpdViewModel()
        {
            // Designer path: no device events are subscribed and every command is null, so nothing
            // here can reach a device.
            _device = null;
            _logger = null;
            _popupWindowProvider = null;
            UpdateIpdCommand = null;
            UpdateLeftIpdByParameterCommand = null;
            UpdateRightIpdByParameterCommand = null;
        }

        /// <summary>
        /// Nothing is fetched here; values stay null until the device raises OpenedStateChanged
        /// while open.
        /// </summary>
        public QaServoIpdViewModel(ILogger<QaServoIpdViewModel> logger, IDevice device, IPopupWindowProvider popupWindowProvider)
        {
            _logger = logger;
            _device = device;
            _popupWindowProvider = popupWindowProvider;

            _device.IpdChanged += Device_IpdChanged;
            _device.OpenedStateChanged += Device_OpenedStateChangedAsync;

            UpdateIpdCommand = new RelayCommand((_) => OnUpdateIpd());

            // Convert.ToInt32 takes a boxed number or a numeric string, so a XAML parameter such
            // as "-1" works; null gives 0 and non-numeric text throws.
            UpdateLeftIpdByParameterCommand = new RelayCommand((p) => OnUpdateLeftIpdByParameter(Convert.ToInt32(p)));
            UpdateRightIpdByParameterCommand = new RelayCommand((p) => OnUpdateRightIpdByParameter(Convert.ToInt32(p)));
        }

        public uint? ServoIpdMaximum { get => _servoIpdMaximum; set => SetProperty(ref _servoIpdMaximum, value); }

        public uint? ServoIpdMinimum { get => _servoIpdMinimum; set => SetProperty(ref _servoIpdMinimum, value); }

        public uint? ServoIpdLeft { get => _servoIpdLeft; set => SetProperty(ref _servoIpdLeft, value); }

        public uint? ServoIpdRight { get => _servoIpdRight; set => SetProperty(ref _servoIpdRight, value); }

        public uint? Focus { get => _focus; set => SetProperty(ref _focus, value); }

        public bool IsIpdSettingEnabled { get => _isIpdSettingEnabled; set => SetProperty(ref _isIpdSettingEnabled, value); }

        public ICommand UpdateIpdCommand { get; init; }

        public ICommand UpdateLeftIpdByParameterCommand { get; init; }

        public ICommand UpdateRightIpdByParameterCommand { get; init; }

        /// <summary>
        /// An async void handler has no caller to receive exceptions, so the whole body runs inside
        /// try/catch.
        /// </summary>
        private async void Device_OpenedStateChangedAsync(object sender, DeviceStateEventArgs e)
        {
            try
            {
                if (_device.IsOpened)
                {
                    // Always request IPD to make sure the status is properly set
                    var ipdResponse = await _device.GetIpdResponseAsync();

                    IsIpdSettingEnabled = ipdResponse.Adjustable;
                    ServoIpdMaximum = ipdResponse.Max;
                    ServoIpdMinimum = ipdResponse.Min;
                    ServoIpdLeft = ipdResponse.LeftPanel.Ipd;
                    ServoIpdRight = ipdResponse.RightPanel.Ipd;
                    // Focus is optional in the response; when absent it becomes null here.
                    Focus = ipdResponse.Focus?.Ipd;
                }
                else
                {
                    ClearIpdData();
                }
            }
            catch (Exception ex)
            {
                // Clearing first keeps values read before the failure from remaining set; the same
                // translated text is both logged and shown.
                ClearIpdData();
                _logger.LogError(ex, TranslationManager.Instance.Translate("FullTool_Admin_GetIpdError"));
                _popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_GetIpdError"));
            }
        }

        private void ClearIpdData()
        {
            IsIpdSettingEnabled = false;
            ServoIpdMaximum = null;
            ServoIpdMinimum = null;
            ServoIpdLeft = null;
            ServoIpdRight = null;
            Focus = null;
        }

        /// <summary>
        /// Only positions and focus are refreshed; the limits and the adjustable flag keep what the
        /// open-time request returned.
        /// </summary>
        private void Device_IpdChanged(object sender, IpdChangedEventArgs e)
        {
            ServoIpdLeft = e.IpdData.LeftIpd;
            ServoIpdRight = e.IpdData.RightIpd;
            Focus = e.IpdData.Focus;
        }

        private void OnUpdateIpd() => SetIpdValues();

        private void OnUpdateLeftIpdByParameter(int offset)
        {
            // Left and both limits must be loaded before an offset can apply, since the steps
            // below read their Value.
            Guard.IsNotNullInContext(ServoIpdLeft);
            Guard.IsNotNullInContext(ServoIpdMinimum);
            Guard.IsNotNullInContext(ServoIpdMaximum);

            // A sum below zero is raised to zero before the cast to uint, so it is then
            // clamped to the minimum. Example: left 2, offset -5 gives 0, which becomes the
            // minimum.
            uint newValue = (uint)Math.Max(ServoIpdLeft.Value + offset, 0L);

            // Minimum is applied before maximum. Example: left 62, offset +5, limits 56 to 64: the
            // sum 67 passes the minimum check and is cut to 64.
            newValue = newValue < ServoIpdMinimum.Value ? ServoIpdMinimum.Value : newValue;
            newValue = newValue > ServoIpdMaximum.Value ? ServoIpdMaximum.Value : newValue;

            ServoIpdLeft = newValue;
            
            // Both sides are sent, the right one unchanged, using the already updated
            // ServoIpdLeft.
            SetIpdValues();
        }

        private void OnUpdateRightIpdByParameter(int offset) 
        {
            Guard.IsNotNullInContext(ServoIpdRight);
            Guard.IsNotNullInContext(ServoIpdMinimum);
            Guard.IsNotNullInContext(ServoIpdMaximum);

            // uint plus int promotes to long, so the sum cannot wrap before Math.Max. Example:
            // right 56, offset -3, minimum 56: 53 is raised to 56.
            uint newValue = (uint)Math.Max(ServoIpdRight.Value + offset, 0L);

            newValue = newValue < ServoIpdMinimum.Value ? ServoIpdMinimum.Value : newValue;
            newValue = newValue > ServoIpdMaximum.Value ? ServoIpdMaximum.Value : newValue;

            ServoIpdRight = newValue;
            
            SetIpdValues();
        }

        /// <summary>
        /// Shared by all three commands; sends the current left and right values in one device
        /// call.
        /// </summary>
        private void SetIpdValues()
        {
            Guard.IsNotNullInContext(ServoIpdLeft);
            Guard.IsNotNullInContext(ServoIpdRight);

            _device.SetIpdValues(ServoIpdLeft.Value, ServoIpdRight.Value);
        }
    }
}
