/*
 * Runs the wizard's first page, where the connected device's type is detected and must be chosen
 * before the wizard can go on. Starting the page clears the shared wizard context and detects the
 * device again. While Initialize has subscribed it, each opened-state change of the device
 * triggers a new detection. Ending the page writes the chosen type into the wizard context and
 * sets IsMrCheckRequired only for CC1.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Exceptions;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.EventArguments;
using VR.Tool.WpfApp.Contexts;

namespace VR.Tool.WpfApp.ViewModels
{
    public class WizardWelcomePageViewModel : WizardPageViewModelBase
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IDevice _device;
        private readonly IPopupWindowProvider _popupWindowProvider;
        private readonly ILogger<WizardWelcomePageViewModel> _logger;
        private readonly WizardContext _wizardContext;
        private DeviceType? _selectedDeviceType;
        private bool _isAllowedToGoNext = false;
        public WizardWelcomePageViewModel()
        {
        }

        public WizardWelcomePageViewModel(IServiceProvider serviceProvider, IDevice device, IPopupWindowProvider popupWindowProvider, ILogger<WizardWelcomePageViewModel> logger, WizardContext wizardContext)
        {
            _serviceProvider = serviceProvider;
            _device = device;
            _popupWindowProvider = popupWindowProvider;
            _logger = logger;
            _wizardContext = wizardContext;
        }

        public DeviceType? SelectedDeviceType
        {
            get => _selectedDeviceType;
            set
            {
                SetProperty(ref _selectedDeviceType, value);
                // Next is allowed exactly when a type is selected, so clearing the type to null
                // also disables Next.
                IsAllowedToGoNext = value.HasValue;
            }
        }

        public bool IsAllowedToGoNext { get => _isAllowedToGoNext; private set => SetProperty(ref _isAllowedToGoNext, value); }

        public override void CancelOperations()
        {
        }

        /// <summary>
        /// Initialize and Uninitialize must be called in pairs. A second Initialize without an
        /// Uninitialize would run Refresh twice per event.
        /// </summary>
        public void Initialize()
        {
            _device.OpenedStateChanged += Device_OpenedStateChanged;
        }

        public void Uninitialize()
        {
            _device.OpenedStateChanged -= Device_OpenedStateChanged;
        }

        public override async Task DoStartActionAsync()
        {
            await base.DoStartActionAsync();
            // Cleaning before Refresh drops values from an earlier wizard run before a new type is
            // detected.
            _wizardContext.Clean();
            Refresh();
        }

        public override async Task DoEndActionAsync()
        {
            await base.DoEndActionAsync();
            _wizardContext.DeviceType = SelectedDeviceType;
            _wizardContext.IsMrCheckRequired = SelectedDeviceType == DeviceType.CC1;
        }

        private void Refresh()
        {
            // Cleared first, so a closed device or a failed detection leaves no type selected and
            // Next disabled.
            SelectedDeviceType = null;

            if (!_device.IsOpened)
            {
                return;
            }

            try
            {
                SelectedDeviceType = _device.DeviceType.Value;
            }
            catch (UnknownDeviceTypeException e)
            {
                // Logs the unrecognised hardware id and tells the user; SelectedDeviceType stays
                // null.
                _logger.LogError(e, $"Unknown device type with hwId: {e.HardwareId}.");
                _popupWindowProvider.ShowInformationAndWaitForClose("Cannot recognize connected device.", string.Empty);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Unexpected error in recognizing device type.");
                _popupWindowProvider.ShowInformationAndWaitForClose("Unexpected error in recognizing device type.", string.Empty);
            }
        }

        private void Device_OpenedStateChanged(object sender, EventArgs e) => Refresh();
    }
}
