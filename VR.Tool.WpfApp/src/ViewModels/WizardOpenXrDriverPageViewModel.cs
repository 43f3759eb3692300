/*
 * Drives the wizard page that installs the OpenXR driver, keeping the page's flags and result in
 * step with the installer service's IsElletorOpenXrDriverInstalled, which is null until the state
 * is known. DoStartActionAsync subscribes to the service's OpenXrInfoRecieved event and applies
 * the current value, and the event handler reapplies it whenever the service reports.
 * OnInstallAsync runs the installation, and IsCurrentlyInstalling decides whether a positive
 * report counts as Installed or AlreadyInstalled. DoEndActionAsync unsubscribes and stores the
 * page result in the shared WizardContext, turning NotInstalled into Skipped.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Selvelix.Common;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using VR.Tool.Common.Providers;
using VR.Tool.Installer.Interfaces;
using VR.Tool.WpfApp.Contexts;
using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.ViewModels
{
    public class WizardOpenXrDriverPageViewModel : WizardInstallationPageViewModelBase
    {
        private readonly IInstallerService _installerService;
        private readonly ILogger<WizardOpenXrDriverPageViewModel> _logger;
        private readonly WizardContext _wizardContext;

        public WizardOpenXrDriverPageViewModel(IInstallerService installerService, IPopupWindowProvider popupWindowProvider, ILogger<WizardOpenXrDriverPageViewModel> logger, WizardContext wizardContext)
            : base(TranslationManager.Instance.Translate("WizardDriversPage_ElletorOpenXr"), TranslationManager.Instance.Translate("WizardOpenXrDriver_Description"), popupWindowProvider)
        {
            _installerService = installerService;
            _logger = logger;
            _wizardContext = wizardContext;

            // CanExecute always returns true, so the command itself never refuses a call.
            Install = new RelayCommand((_) => OnInstallAsync(), () => true);
			BackgroundImageSource = "/Images/OpenXR.png";
        }

        internal WizardOpenXrDriverPageViewModel()
        {
        }

        /// <summary>
        /// Does nothing while CancellationTokenSource is null, which it stays unless something
        /// assigns it.
        /// </summary>
        public override void CancelOperations()
        {
            CancellationTokenSource?.Cancel();
        }

        public override async void OnInstallAsync()
        {
            // On success this method sets no final status; OnOpenXrInfoRecieved supplies it when
            // the service reports.
            IsEnabledToStartInstallation = false;
            IsEnabledToSkip = false;
            InstallationStatus = InstallationStatus.InProgress;
            // The flag is set before awaiting so that an info event raised during the install is
            // classified as Installed.
            IsCurrentlyInstalling = true;

            try
            {
                await _installerService.InstallOpenXrDriverAsync();
            }
            catch (Exception e)
            {
                // Failure restores the not-installed state and re-enables both install and skip.
                InstallationStatus = InstallationStatus.NotInstalled;
                IsEnabledToStartInstallation = true;
                IsEnabledToSkip = true;
                _logger.LogError(e, "Error in installing ELLETOR runtime.");
                PopupWindowProvider.ShowErrorAndWaitForClose($"Error in installing ELLETOR runtime.");
            }
            finally
            {
                // Cleared even on failure, so later events are classified as AlreadyInstalled or
                // NotInstalled.
                IsCurrentlyInstalling = false;
            }
        }

        public override async Task DoStartActionAsync()
        {
            await base.DoStartActionAsync();

            // Subscribed on each start and removed in DoEndActionAsync, so reports are handled
            // only between the two actions.
            RegisterEvents();

            InstallationPageStatus = WizardInstallationPageStatus.Actual;

            // Null means the service has not determined the state yet, so everything stays
            // disabled with status Checking until OpenXrInfoRecieved arrives.
            if (_installerService.IsElletorOpenXrDriverInstalled is null)
            {
                IsEnabledToGoNext = false;
                WizardPageResult = VR.Tool.WpfApp.Enums.WizardPageResult.NotInstalled;

                IsEnabledToStartInstallation = false;
                InstallationStatus = InstallationStatus.Checking;
            }
            else
            {
                // When the driver is installed, going on is allowed while install and skip are
                // off; when it is not installed, install and skip are on but going on is not.
                IsEnabledToGoNext = _installerService.IsElletorOpenXrDriverInstalled.Value;
                WizardPageResult = _installerService.IsElletorOpenXrDriverInstalled.Value
                    ? VR.Tool.WpfApp.Enums.WizardPageResult.AlreadyInstalled
                    : VR.Tool.WpfApp.Enums.WizardPageResult.NotInstalled;

                IsEnabledToStartInstallation = !_installerService.IsElletorOpenXrDriverInstalled.Value;
                InstallationStatus = _installerService.IsElletorOpenXrDriverInstalled.Value
                    ? InstallationStatus.Installed
                    : InstallationStatus.NotInstalled;

                IsEnabledToSkip = _installerService.IsElletorOpenXrDriverInstalled.Value == false;
            }
        }

        public override async Task DoEndActionAsync()
        {
            await base.DoEndActionAsync();

            UnregisterEvents();

            // Leaving without an installed driver, including while the status is still Checking,
            // records Skipped; Installed and AlreadyInstalled pass through unchanged.
            if (WizardPageResult == VR.Tool.WpfApp.Enums.WizardPageResult.NotInstalled)
            {
                WizardPageResult = VR.Tool.WpfApp.Enums.WizardPageResult.Skipped;
            }

            _wizardContext.OpenXrStatus = WizardPageResult;
        }

        public void RegisterEvents()
        {
            _installerService.OpenXrInfoRecieved += OnOpenXrInfoRecieved;
        }

        public void UnregisterEvents()
        {
            _installerService.OpenXrInfoRecieved -= OnOpenXrInfoRecieved;
        }

        private void OnOpenXrInfoRecieved(object sender, EventArgs eventArgs)
        {
            // A report must carry a known value; the handler then applies the same flags as
            // DoStartActionAsync.
            Guard.IsNotNullInContext(_installerService.IsElletorOpenXrDriverInstalled);

            IsEnabledToGoNext = _installerService.IsElletorOpenXrDriverInstalled.Value;
            IsEnabledToStartInstallation = !_installerService.IsElletorOpenXrDriverInstalled.Value;

            // True only while OnInstallAsync is running, so a true report during install gives
            // Installed and the same report at any other time gives AlreadyInstalled. A false
            // report gives NotInstalled either way.
            if (IsCurrentlyInstalling)
            {
                WizardPageResult = _installerService.IsElletorOpenXrDriverInstalled.Value
                    ? VR.Tool.WpfApp.Enums.WizardPageResult.Installed
                    : VR.Tool.WpfApp.Enums.WizardPageResult.NotInstalled;
            }
            else
            {
                WizardPageResult = _installerService.IsElletorOpenXrDriverInstalled.Value
                    ? VR.Tool.WpfApp.Enums.WizardPageResult.AlreadyInstalled
                    : VR.Tool.WpfApp.Enums.WizardPageResult.NotInstalled;
            }

            // The guard above leaves only true and false to match.
            InstallationStatus = _installerService.IsElletorOpenXrDriverInstalled switch
            {
                true => InstallationStatus.Installed,
                false => InstallationStatus.NotInstalled
            };

            IsEnabledToSkip = _installerService.IsElletorOpenXrDriverInstalled.Value == false;
        }
    }
}
