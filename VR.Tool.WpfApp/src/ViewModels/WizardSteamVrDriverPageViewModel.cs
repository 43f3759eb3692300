/*
 * Runs the SteamVR driver step of the setup wizard. It follows the same flow as the runtime page:
 * start subscribes to the installer service's info event and reads its nullable driver flag, the
 * handler refreshes the state, and end unsubscribes and stores the result as SteamVrStatus in
 * WizardContext. Unlike the runtime page, an install failure is sorted by exception type. Each
 * type gets its own log level and popup, and the Install button is re-enabled only for some of
 * them.
 */
using Microsoft.Extensions.Logging;
using Selvelix.Common;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.Installer.Exceptions;
using VR.Tool.Installer.Interfaces;
using VR.Tool.WpfApp.Contexts;
using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.ViewModels;

public class WizardSteamVrDriverPageViewModel : WizardInstallationPageViewModelBase
{
    private readonly IInstallerService _installerService;
    private readonly ILogger<WizardSteamVrDriverPageViewModel> _logger;
    private readonly WizardContext _wizardContext;

    public WizardSteamVrDriverPageViewModel(IInstallerService installerService, ILogger<WizardSteamVrDriverPageViewModel> logger, IPopupWindowProvider popupWindowProvider, WizardContext wizardContext)
        : base(TranslationManager.Instance.Translate("WizardDriversPage_SteamVrDriver"),
        TranslationManager.Instance.Translate("WizardSteamVr_Description"),
        popupWindowProvider)
    {
        _installerService = installerService;
        _logger = logger;
        _wizardContext = wizardContext;
        // CanExecute is always true. The async void handler runs without being awaited.
        Install = new RelayCommand(_ => OnInstallAsync(), () => true);
        BackgroundImageSource = "/Images/SteamVR.png";
    }

    /// <summary>
    /// Dependencies are left null, so this instance cannot check or install anything.
    /// </summary>
    internal WizardSteamVrDriverPageViewModel()
    {
        _installerService = null!;
        _logger = null!;
        _wizardContext = null!;
    }
    public override void CancelOperations()
    {
        // Does nothing when no token source exists.
        CancellationTokenSource?.Cancel();
    }

    public void RegisterEvents()
    {
        _installerService.SteamVrInfoRecieved += OnSteamVrInfoRecieved;
    }

    public void UnregisterEvents()
    {
        _installerService.SteamVrInfoRecieved -= OnSteamVrInfoRecieved;
    }

    public async override void OnInstallAsync()
    {
        // Disabled before any await so a second click cannot start a parallel install. A failure
        // that raises no info event re-enables it here.
        IsEnabledToStartInstallation = false;
        try
        {
            InstallationStatus = InstallationStatus.InProgress;
            IsCurrentlyInstalling = true;
            await _installerService.InstallSteamVrDriverAsync();
        }
        catch (SteamVRInstallationException ex)
        {
            InstallationStatus = InstallationStatus.NotInstalled;
            IsEnabledToStartInstallation = true;
            _logger.LogError(ex, $"Error in installing SteamVR - Installation status: {ex.InstallationStatus}.");
            // Example: status SteamNotPresent shows "Please install Steam."; any status other than
            // the two named ones is shown in the generic message.
            switch (ex.InstallationStatus)
            {
                case Installer.Enums.ElletorInstallationStatus.SteamVrNotPresent:
                    PopupWindowProvider.ShowErrorAndWaitForClose("Please install SteamVR driver.", PopupButtonType.Ok, true);
                    break;
                case Installer.Enums.ElletorInstallationStatus.SteamNotPresent:
                    PopupWindowProvider.ShowErrorAndWaitForClose("Please install Steam.", PopupButtonType.Ok, true);
                    break;
                default:
                    PopupWindowProvider.ShowErrorAndWaitForClose($"Error in installing SteamVR driver - Installation status: {ex.InstallationStatus}.", PopupButtonType.Ok, true);
                    break;
            }
        }
        catch (SteamVrPathNotExistException ex)
        {
            // Unlike the error branches, this one does not re-enable Install. The button stays off
            // unless an info event sets it again.
            InstallationStatus = InstallationStatus.NotInstalled;
            _logger.LogWarning(ex, string.Empty);
            PopupWindowProvider.ShowWarningAndWaitForClose(
                "SteamVR driver folder in Steam directory not found, driver was probably installed in a different location. Please set path to driver in Driver settings.",
                PopupButtonType.Ok);
        }
        catch (SteamNotFoundException ex)
        {
            // Treated like the path case: a warning popup is shown and Install is not re-enabled
            // here.
            InstallationStatus = InstallationStatus.NotInstalled;
            _logger.LogWarning(ex, string.Empty);
            PopupWindowProvider.ShowWarningAndWaitForClose(
                "Driver was successfully installed, but Steam is probably not installed. Please set path to driver in Driver settings.",
                PopupButtonType.Ok);
        }
        catch (Exception ex)
        {
            // The catch-all comes last, so the specific exception types above are matched first.
            InstallationStatus = InstallationStatus.NotInstalled;
            IsEnabledToStartInstallation = true;
            _logger.LogError(ex, "Unexpected error in installing SteamVR.");
            PopupWindowProvider.ShowErrorAndWaitForClose("Unexpected error in installing SteamVR.", PopupButtonType.Ok, true);
        }
        finally
        {
            // Cleared after the await, so an info event raised during the install call reports
            // Installed rather than AlreadyInstalled.
            IsCurrentlyInstalling = false;
        }
    }

    public override async Task DoStartActionAsync()
    {
        await base.DoStartActionAsync();
        // Must be paired with DoEndActionAsync, or the handler stays attached after the page is
        // left.
        RegisterEvents();
        InstallationPageStatus = WizardInstallationPageStatus.Actual;
        // Next and Install stay locked while Checking, until the handler runs.
        if (_installerService.IsSteamVrDriverInstalled is null) // Info not received yet
        {
            IsEnabledToGoNext = false;
            WizardPageResult = Enums.WizardPageResult.NotInstalled;
            IsEnabledToStartInstallation = false;
            InstallationStatus = InstallationStatus.Checking;
        }
        else
        {
            IsEnabledToGoNext = _installerService.IsSteamVrDriverInstalled.Value;
            // AlreadyInstalled means the driver was found already present. Installed is reserved for an
            // install made during this visit.
            WizardPageResult = _installerService.IsSteamVrDriverInstalled.Value ? Enums.WizardPageResult.AlreadyInstalled : Enums.WizardPageResult.NotInstalled;
            // Install is enabled exactly when Next is disabled.
            IsEnabledToStartInstallation = !_installerService.IsSteamVrDriverInstalled.Value;
            InstallationStatus = _installerService.IsSteamVrDriverInstalled.Value
                ? VR.Tool.WpfApp.Enums.InstallationStatus.Installed
                : InstallationStatus.NotInstalled;
        }
    }

    public override async Task DoEndActionAsync()
    {
        await base.DoEndActionAsync();
        UnregisterEvents();
        // The summary page later reads this as SteamVrPageResult.
        _wizardContext.SteamVrStatus = WizardPageResult;
    }

    private void OnSteamVrInfoRecieved(object sender, EventArgs eventArgs)
    {
        // The handler needs the flag set before the service raises the event.
        Selvelix.Common.Guard.IsNotNullInContext(_installerService.IsSteamVrDriverInstalled, $"{nameof(_installerService)}.{nameof(_installerService.IsSteamVrDriverInstalled)}");
        IsEnabledToGoNext = _installerService.IsSteamVrDriverInstalled.Value;
        IsEnabledToStartInstallation = !_installerService.IsSteamVrDriverInstalled.Value;
        // Here the result is set before the status. The runtime page sets them in the opposite
        // order, so any binding that reacts to one of them sees a different intermediate state on
        // each page.
        if (IsCurrentlyInstalling)
        {
            WizardPageResult = _installerService.IsSteamVrDriverInstalled.Value ? Enums.WizardPageResult.Installed : Enums.WizardPageResult.NotInstalled;
        }
        else
        {
            WizardPageResult = _installerService.IsSteamVrDriverInstalled.Value ? Enums.WizardPageResult.AlreadyInstalled : Enums.WizardPageResult.NotInstalled;
        }
        // A null flag has no arm in this switch, and the guard above is meant to keep it out.
        InstallationStatus = _installerService.IsSteamVrDriverInstalled switch
        {
            true => InstallationStatus.Installed,
            false => InstallationStatus.NotInstalled,
        };
    }
}
