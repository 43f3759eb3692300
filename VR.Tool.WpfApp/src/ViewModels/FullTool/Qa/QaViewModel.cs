/*
 * Groups the QA child view models into one object and adds a single bringup command. The children
 * arrive fully built through the main constructor and are only exposed as properties; this class
 * never calls into them. The bringup command sends one device request and reports success or
 * failure in a popup, logging failures.
 */
using System;
using System.ComponentModel;
using System.Printing;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using Selvelix.WPF.Utils;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Exceptions;
using VR.Tool.Device.Models.DeviceCommunicationModels.Requests;
using VR.Tool.WpfApp.Helpers;
using VR.Tool.WpfApp.Models;

namespace VR.Tool.WpfApp.ViewModels.FullTool.Qa
{
    public class QaViewModel : ViewModelBase
    {
        private readonly ILogger<QaViewModel> _logger;
        private readonly IDevice _device;
        private readonly IPopupWindowProvider _popupWindowProvider;

        /// <summary>
        /// Takes the logger, device and popup provider for bringup, plus ten child view models.
        /// </summary>
        public QaViewModel(ILogger<QaViewModel> logger, IDevice device, IPopupWindowProvider popupWindowProvider,
            QaHeadsetViewModel headsetViewModel, QaDisplaySettingsViewModel displaySettingsViewModel, QaServoIpdViewModel servoIpdViewModel,
            QaMrModuleViewModel mrModuleViewModel, QaImuViewModel imuViewModel,
            QaIrBrightnessViewModel irbrightnessViewModel, QaLedLogoViewModel ledLogoViewModel, QaOv580ViewModel ov580ViewModel, 
            HubCheckerViewModel hubCheckerViewModel, QaStatsViewModel statsViewModel)
        {
            _logger = logger;
            _device = device;
            _popupWindowProvider = popupWindowProvider;

            QaHeadsetViewModel = headsetViewModel;
            QaDisplaySettingsViewModel = displaySettingsViewModel;
            QaServoIpdViewModel = servoIpdViewModel;
            QaMrModuleViewModel = mrModuleViewModel;

            // The async lambda becomes an async void delegate, so OnSendBringupAsync must catch
            // every exception itself.
            SendBringupCommand = new RelayCommand(async (_) => await OnSendBringupAsync());

            QaImuViewModel = imuViewModel;
            QaStatsViewModel = statsViewModel;
            QaMrModuleViewModel = mrModuleViewModel;

            QaIrBrightnessViewModel = irbrightnessViewModel;
            QaLedLogoViewModel = ledLogoViewModel;
            HubCheckerViewModel = hubCheckerViewModel;
            QaOv580ViewModel = ov580ViewModel;
        }

        //For XAML Designer
        public QaViewModel()
        {
            // Designer path builds each child with its own parameterless constructor, so nested
            // bindings have objects to bind; the logger, device, popup provider and bringup
            // command stay null.
            _logger = null;
            _device = null;
            _popupWindowProvider = null;

            QaHeadsetViewModel = new QaHeadsetViewModel();
            QaDisplaySettingsViewModel = new QaDisplaySettingsViewModel();
            QaServoIpdViewModel = new QaServoIpdViewModel();
            SendBringupCommand = null;
            QaImuViewModel = new QaImuViewModel();
            QaStatsViewModel = new QaStatsViewModel();
            QaMrModuleViewModel = new QaMrModuleViewModel();

            QaIrBrightnessViewModel = new QaIrBrightnessViewModel();

            QaLedLogoViewModel = new QaLedLogoViewModel();

            HubCheckerViewModel = new HubCheckerViewModel();

            QaOv580ViewModel = new QaOv580ViewModel();
        }

        /// <summary>
        /// These auto-properties raise no change notification, so replacing a child after the view
        /// has bound to it does not update the view.
        /// </summary>
        public QaHeadsetViewModel QaHeadsetViewModel { get; set; }

        public QaMrModuleViewModel QaMrModuleViewModel { get; set; }

        public QaDisplaySettingsViewModel QaDisplaySettingsViewModel { get; set; }

        public QaServoIpdViewModel QaServoIpdViewModel { get; set; }

        public QaImuViewModel QaImuViewModel { get; set; }

        public QaStatsViewModel QaStatsViewModel { get; set; }

        public QaIrBrightnessViewModel QaIrBrightnessViewModel { get; set; }

        public HubCheckerViewModel HubCheckerViewModel { get; set; }

        public QaLedLogoViewModel QaLedLogoViewModel { get; set; }

        public QaOv580ViewModel QaOv580ViewModel { get; set; }

        public ICommand SendBringupCommand { get; init; }

        /// <summary>
        /// Success and both failure paths each end in a popup; the logger is used only on failure.
        /// </summary>
        private async Task OnSendBringupAsync()
        {
            try
            {
                await _device.SendBringupCommandAsync();
                // The popup is shown only after the device call completes without throwing.
                _popupWindowProvider.ShowInformationAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_Bringup_Send_ResponseOk"), TranslationManager.Instance.Translate("FullTool_Admin_Bringup"));
            }
            catch (ResponseErrorException exc)
            {
                // A ResponseErrorException gets its own message. This catch must stay before the
                // general one, since C# rejects a general catch placed first; the same translated
                // text is logged and shown.
                _logger.LogError(exc, TranslationManager.Instance.Translate("FullTool_Admin_Bringup_Send_ResponseNotOk"));
                _popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_Bringup_Send_ResponseNotOk"));
            }
            catch (Exception exc)
            {
                // Any other exception gets the unexpected-error message instead.
                _logger.LogError(exc, TranslationManager.Instance.Translate("FullTool_Admin_Bringup_Send_UnexpectedError"));
                _popupWindowProvider.ShowErrorAndWaitForClose(TranslationManager.Instance.Translate("FullTool_Admin_Bringup_Send_UnexpectedError"));
            }
        }
    }
}
