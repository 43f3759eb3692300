/*
 * Shows the firmware-update confirmation dialogs modally, each owned by the MainWindow resolved
 * from the service provider, and returns the view model's Confirmed flag after the dialog closes.
 */
using System;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Selvelix.Common;
using VR.Tool.Core.Models;
using VR.Tool.Device.Models;
using VR.Tool.WpfApp.PopupWindows;
using VR.Tool.WpfApp.ViewModels;


namespace VR.Tool.WpfApp.Services
{
    public class FirmwareWindowsService : IFirmwareWindowsService
    {
        private readonly IServiceProvider _serviceProvider;
        public FirmwareWindowsService(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }
        public bool GetStandaloneFirmwareUpdateConfirmation(FirmwareVersion newFirmwareVersion, FirmwareVersion currentFirmwareVersion)
        {
            var vm = new StandaloneFirmwareConfirmationWindowViewModel(newFirmwareVersion, currentFirmwareVersion);

            var view = new StandaloneFirmwareConfirmationWindow(vm)
            {
                Owner = _serviceProvider.GetRequiredService<MainWindow>()
            };

            // ShowDialog blocks until the window closes, so Confirmed reflects the user's choice
            // when read.
            view.ShowDialog();

            return vm.Confirmed;
        }
        public bool GetOnlineFirmwareUpdateConfirmation(NewFirmwareInfo firmwareInfo)
        {
            // The popup title is looked up by key through the localization manager.
            var popupTitle = Selvelix.WPF.Utils.Localization.TranslationManager.Instance.Translate("FirmwareSettings_OnlineConfirmation_NewAvailable");
            // Version may be null; the resulting number is passed to the view model as is.
            var newVersion = firmwareInfo.Version?.VersionNumber;
            var releaseNotesUrl = firmwareInfo.ReleaseNotes;

            var vm = new OnlineUpdateConfirmationWindowViewModel(popupTitle, newVersion!, releaseNotesUrl);

            var view = new OnlineUpdateConfirmationWindow(vm)
            {
                Owner = _serviceProvider.GetRequiredService<MainWindow>()
            };
            view.ShowDialog();

            return vm.Confirmed;
        }
    }
}
