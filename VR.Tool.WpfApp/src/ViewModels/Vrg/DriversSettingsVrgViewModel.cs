/*
 * Drives the settings view for installing, uninstalling and rechecking the Elletor runtime, and
 * shows the installer service's state in bindable properties. The constructor reads the service's
 * nullable installed flag to pick a starting status, wires two commands, and listens weakly for
 * the service's info-received event. That event later sets the final status, re-enables the
 * buttons and copies the runtime version. Both command handlers turn the shared enabled flag off
 * while they run and back on when they finish, so the view cannot start a second operation in the
 * middle of one.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using Selvelix.Common;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.Installer.Interfaces;
using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.ViewModels.Vrg
{
    public class DriversSettingsVrgViewModel : DriversSettingsViewModelBase
    {
        private readonly ILogger<DriversSettingsVrgViewModel> _logger;
        /// <summary>
        /// Bound status, set by the constructor, the failure paths and the info handler. After a
        /// successful install or uninstall the handlers here leave it at InProgress, and only
        /// OnVrgRuntimeInfoRecieved moves it on.
        /// </summary>
        private InstallationStatus _vrgRuntimeInstallationStatus;
        /// <summary>
        /// Set only from the info-received handler, so it stays null until the installer service
        /// has reported once.
        /// </summary>
        private string _xtalRuntimeVersion;
        private ICommand _vrgRuntimeInstallOrUninstall;
        private ICommand _vrgRuntimeRepair;
        private bool _isEnabledToInstallOrUinstallVrgRuntime = false;

        public DriversSettingsVrgViewModel()
        {
        }

        public DriversSettingsVrgViewModel(ILogger<DriversSettingsVrgViewModel> logger, IServiceProvider serviceProvider, IInstallerService installerService, IPopupWindowProvider popupWindowProvider)
            : base(serviceProvider, installerService, popupWindowProvider, logger)
        {
            _logger = logger;

            // A null flag means the service has not finished its check yet. The buttons stay
            // disabled and the view shows Checking until OnVrgRuntimeInfoRecieved fills them in.
            if (!InstallerService.IsElletorRuntimeInstalled.HasValue)
            {
                IsEnabledToInstallOrUinstallVrgRuntime = false;
                VrgRuntimeInstallationStatus = InstallationStatus.Checking;
            }
            else
            {
                IsEnabledToInstallOrUinstallVrgRuntime = true;
                VrgRuntimeInstallationStatus = InstallerService.IsElletorRuntimeInstalled.Value ? InstallationStatus.Installed : InstallationStatus.NotInstalled;
            }

            VrgRuntimeInstallOrUninstall = new RelayCommand(p => OnVrgRuntimeInstallOrUninstallAsync());
            VrgRuntimeRepair = new RelayCommand(p => OnVrgRuntimeRepairAsync());

            // The weak subscription means the service's handler list does not keep this view model
            // alive, so no matching unsubscribe is needed here.
            WeakEventManager<IInstallerService, EventArgs>
                .AddHandler(InstallerService, nameof(InstallerService.ElletorRuntimeInfoRecieved), OnVrgRuntimeInfoRecieved);
        }

        public ICommand VrgRuntimeInstallOrUninstall
        {
            get => _vrgRuntimeInstallOrUninstall;
            set => SetProperty(ref _vrgRuntimeInstallOrUninstall, value);
        }

        public ICommand VrgRuntimeRepair
        {
            get => _vrgRuntimeRepair;
            set => SetProperty(ref _vrgRuntimeRepair, value);
        }

        public InstallationStatus VrgRuntimeInstallationStatus
        {
            get => _vrgRuntimeInstallationStatus;
            set => SetProperty(ref _vrgRuntimeInstallationStatus, value);
        }

        public bool IsEnabledToInstallOrUinstallVrgRuntime
        {
            get => _isEnabledToInstallOrUinstallVrgRuntime;
            set => SetProperty(ref _isEnabledToInstallOrUinstallVrgRuntime, value);
        }

        public string XtalRuntimeVersion
        {
            get => _xtalRuntimeVersion;
            private set => SetProperty(ref _xtalRuntimeVersion, value);
        }

        private async void OnVrgRuntimeInstallOrUninstallAsync()
        {
            IsEnabledToInstallOrUinstallVrgRuntime = false;
            // Only a known true flag takes the uninstall path; both null and false go to install.
            if (InstallerService.IsElletorRuntimeInstalled.HasValue && InstallerService.IsElletorRuntimeInstalled.Value)
            {
                var driverName = TranslationManager.Instance.Translate("WizardElletorRuntime_Caption");
                var message = TranslationManager.Instance.Translate("Installer_DoYouReallyWantToUninstall", driverName);
                var result = PopupWindowProvider.ShowDecisionAndGetResult(message, PopupButtonType.Yes, PopupButtonType.No);

                // Declining the prompt skips all work and goes straight to re-enabling the button.
                if (result)
                {
                    try
                    {
                        PopupWindowProvider.ShowWaiting(TranslationManager.Instance.Translate("VrgRuntimeInstaller_Uninstall"), true);
                        VrgRuntimeInstallationStatus = InstallationStatus.InProgress;
                        await InstallerService.UninstallElletorRuntimeAsync();
                        await PopupWindowProvider.CloseWaitingAsync();
                    }
                    catch (Exception exc)
                    {
                        await PopupWindowProvider.CloseWaitingAsync();
                        // A failed uninstall restores Installed so the status stops showing
                        // InProgress. The error is then logged and shown with the exception text.
                        VrgRuntimeInstallationStatus = InstallationStatus.Installed;
                        _logger.LogError(exc, "Error in uninstalling VRG runtime.");
                        PopupWindowProvider.ShowErrorAndWaitForClose("Error in uninstalling VRG runtime - " + exc.Message);
                    }
                }
            }
            else
            {
                try
                {
                    PopupWindowProvider.ShowWaiting(TranslationManager.Instance.Translate("VrgRuntimeInstaller_Install"), true);
                    VrgRuntimeInstallationStatus = InstallationStatus.InProgress;
                    await InstallerService.InstallElletorRuntimeAsync();
                    await PopupWindowProvider.CloseWaitingAsync();
                }
                catch (Exception exc)
                {
                    await PopupWindowProvider.CloseWaitingAsync();
                    // Mirrors the uninstall failure path: the runtime is taken to be still absent,
                    // so the status returns to NotInstalled.
                    VrgRuntimeInstallationStatus = InstallationStatus.NotInstalled;
                    _logger.LogError(exc, "Error in installing VRG runtime.");
                    PopupWindowProvider.ShowErrorAndWaitForClose("Error in installing VRG runtime - " + exc.Message);
                }
            }

            // Reached after a success, a handled failure or a declined prompt, so the button is
            // enabled again in each of these cases.
            IsEnabledToInstallOrUinstallVrgRuntime = true;
        }

        /// <summary>
        /// Repair only re-runs the status check; a failure closes the waiting popup and is shown.
        /// </summary>
        private async void OnVrgRuntimeRepairAsync()
        {
            IsEnabledToInstallOrUinstallVrgRuntime = false;
            PopupWindowProvider.ShowWaiting(TranslationManager.Instance.Translate("VrgRuntimeInstaller_Repare"), true);
            try
            {
                await InstallerService.CheckElletorRuntimeStatusAsync();
                await PopupWindowProvider.CloseWaitingAsync();
            }
            catch (Exception exc)
            {
                await PopupWindowProvider.CloseWaitingAsync();
                _logger.LogError(exc, "Error in repairing VRG runtime.");
                PopupWindowProvider.ShowErrorAndWaitForClose("Error in repairing VRG runtime - " + exc.Message);
            }
            IsEnabledToInstallOrUinstallVrgRuntime = true;
        }

        private void OnVrgRuntimeInfoRecieved(object sender, EventArgs eventArgs)
        {
            IsEnabledToInstallOrUinstallVrgRuntime = true;
            // After this guard the flag is known to be non-null, which is why the switch below has
            // arms only for true and false.
            Guard.IsNotNullInContext(InstallerService.IsElletorRuntimeInstalled, "InstallerService.IsElletorRuntimeInstalled");

            VrgRuntimeInstallationStatus = InstallerService.IsElletorRuntimeInstalled switch
            {
                true => InstallationStatus.Installed,
                false => InstallationStatus.NotInstalled,
            };

            XtalRuntimeVersion = InstallerService.RuntimeVersion;
        }
    }
}
