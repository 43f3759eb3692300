/*
 * Makes sure the Elletor service is installed and running before the application continues,
 * updating it when needed and shutting the application down otherwise. CheckAsync asks
 * IInstallerService to check the status, then reads the result from its
 * ElletorServiceInstallationStatus property. A NeedsUpdate status triggers an install, and the
 * status is read again afterwards. CloseWaitingAndResolveStatusAsync then closes the waiting popup
 * and maps the final status to a localized error message. Each path closes the waiting popup
 * before any error popup is shown.
 */
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.Installer.Enums;
using VR.Tool.Installer.Interfaces;
using Selvelix.Common;
using Selvelix.WPF.Utils.Localization;

namespace VR.Tool.WpfApp.Services;

public class CheckElletorServiceService : ICheckElletorServiceService
{
    private readonly IInstallerService _installerService;
    private readonly IPopupWindowProvider _popupWindowProvider;
    private readonly ILogger<CheckElletorServiceService> _logger;

    public CheckElletorServiceService(IInstallerService installerService, IPopupWindowProvider popupWindowProvider, ILogger<CheckElletorServiceService> logger)
    {
        _installerService = installerService;
        _popupWindowProvider = popupWindowProvider;
        _logger = logger;
    }

    /// <summary>
    /// Shows a waiting popup while the status is checked. Only NeedsUpdate leads to a
    /// reinstall; every other status goes straight to resolution.
    /// </summary>
    public async Task CheckAsync()
    {
        _popupWindowProvider.ShowWaiting(
            TranslationManager.Instance.Translate("ElletorServicePopup_CheckingElletorService"));
        // The check returns nothing to use here; its outcome lands in
        // ElletorServiceInstallationStatus, which is read on the next line.
        await _installerService.CheckElletorServiceStatusAsync();

        if (_installerService.ElletorServiceInstallationStatus == ElletorInstallationStatus.NeedsUpdate)
        {
            // The checking popup is closed before the updating popup opens, so only one waiting
            // message is shown at a time.
            await _popupWindowProvider.CloseWaitingAsync();
            _popupWindowProvider.ShowWaiting(
                TranslationManager.Instance.Translate("ElletorServicePopup_UpdatingElletorService"));
            // The resolve step re-reads the status property after installing, so the install's
            // outcome decides between continuing and shutting down.
            await _installerService.InstallElletorServiceAsync();
            await CloseWaitingAndResolveStatusAsync();
        }
        else
        {
            await CloseWaitingAndResolveStatusAsync();
        }
    }

    /// <summary>
    /// Success returns quietly. Every other status logs a critical entry, shows an error, and
    /// shuts the application down once the popup is closed.
    /// </summary>
    private async Task CloseWaitingAndResolveStatusAsync()
    {
        await _popupWindowProvider.CloseWaitingAsync();

        // Both installer properties go through Guard before the switch reads the status.
        Guard.IsNotNullInContext(_installerService.IsElletorServiceInstalled);
        Guard.IsNotNullInContext(_installerService.ElletorServiceInstallationStatus);

        string popupMessage;

        // Example: InstallFailure logs a critical entry, picks the install failure text, shows it,
        // and shuts down; Success returns before any popup appears.
        switch (_installerService.ElletorServiceInstallationStatus)
        {
            case ElletorInstallationStatus.Success:
                return;

            case ElletorInstallationStatus.InstallFailure:
                _logger.LogCritical($"Could not install ELLETOR service. Installation status: {_installerService.ElletorServiceInstallationStatus}.");
                popupMessage = TranslationManager.Instance.Translate("ElletorServicePopup_InstallFailure");
                break;

            case ElletorInstallationStatus.FailRunService:
                _logger.LogCritical($"Could not run ELLETOR service. Installation status: {_installerService.ElletorServiceInstallationStatus}.");
                popupMessage = TranslationManager.Instance.Translate("ElletorServicePopup_FailRunService");
                break;

            case ElletorInstallationStatus.CantEnableService:
                _logger.LogCritical($"Could not enable ELLETOR service. Installation status: {_installerService.ElletorServiceInstallationStatus}.");
                popupMessage = TranslationManager.Instance.Translate("ElletorServicePopup_CantEnableService");
                break;

            // Statuses not listed here, including NeedsUpdate if it is still set after
            // a reinstall, end up as an unknown error and lead to shutdown.
            default:
                _logger.LogCritical($"Unknown ELLETOR service error. Installation status: {_installerService.ElletorServiceInstallationStatus}.");
                popupMessage = TranslationManager.Instance.Translate("ElletorServicePopup_UnknownError");
                break;
        }

        // Waits until the user closes the error, and only then requests shutdown.
        _popupWindowProvider.ShowErrorAndWaitForClose(popupMessage, PopupButtonType.Yes);
        // Shutdown is requested for every non-Success status; after that the method still returns
        // normally to CheckAsync.
        System.Windows.Application.Current.Shutdown();
    }
}
