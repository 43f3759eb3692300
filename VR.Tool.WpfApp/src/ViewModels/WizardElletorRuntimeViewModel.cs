/*
 * Runs the ELLETOR runtime step of the setup wizard. The page state comes from the installer
 * service's nullable installed flag: null means no answer yet, true or false is the check result.
 * DoStartActionAsync subscribes to the service's info event and sets the Next, Install and status
 * values from the flag. The event handler refreshes those values later, and OnInstallAsync runs
 * the install through the service. DoEndActionAsync unsubscribes and copies the page result into
 * the shared WizardContext, where the summary page reads it as RuntimeStatus. Each start needs a
 * matching end, because every start attaches the handler again.
 */
using Microsoft.Extensions.Logging;
using Selvelix.Common;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.Installer.Interfaces;
using VR.Tool.WpfApp.Contexts;
using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.ViewModels;

/// <summary>
/// Wizard page for the ELLETOR runtime. It works like the SteamVR driver page, but this step
/// cannot be skipped.
/// </summary>
public class WizardElletorRuntimeViewModel : WizardInstallationPageViewModelBase
{
    private readonly IInstallerService _installerService;
    /// <summary>
    /// Shared with the other wizard pages. This page writes only RuntimeStatus, and only on leaving
    /// the page.
    /// </summary>
    private readonly WizardContext _wizardContext;
    private readonly ILogger<WizardElletorRuntimeViewModel> _logger;
    
    public WizardElletorRuntimeViewModel(IInstallerService installerService,
                                     ILogger<WizardElletorRuntimeViewModel> logger,
                                     IPopupWindowProvider popupWindowProvider,
                                     WizardContext wizardContext)
        : base(TranslationManager.Instance.Translate("WizardDriversPage_ElletorRuntime"),
            TranslationManager.Instance.Translate("WizardElletorRuntime_Description"),
            popupWindowProvider)
    {
        IsEnabledToSkip = false;
        _installerService = installerService;
        _logger = logger;
        _wizardContext = wizardContext;
        // CanExecute always returns true. The async void call returns at its first await, so the
        // command finishes before the install does.
        Install = new RelayCommand(_ => OnInstallAsync(), () => true);
        BackgroundImageSource = "/Images/ElletorRuntime.png";
    }

    /// <summary>
    /// Leaves every dependency null through null!, so the install, event and start/end methods
    /// cannot run on an instance built this way.
    /// </summary>
    internal WizardElletorRuntimeViewModel()
    {
        _installerService = null!;
        _logger = null!;
        _wizardContext = null!;
    }

    /// <summary>
    /// Any failure gets one generic message. Success is reported only through
    /// ElletorRuntimeInfoRecieved.
    /// </summary>
    public async override void OnInstallAsync()
    {
        // Set before the first await, so the button is off while the install call runs. The catch
        // turns it back on, and the info event sets it from the reported flag.
        IsEnabledToStartInstallation = false;
        try
        {
            InstallationStatus = InstallationStatus.InProgress;
            IsCurrentlyInstalling = true;
            await _installerService.InstallElletorRuntimeAsync();
        }
        catch (Exception ex)
        {
            // The page result is left as it was. Only the status and the Install button are reset,
            // so the user can retry.
            InstallationStatus = InstallationStatus.NotInstalled;
            IsEnabledToStartInstallation = true;
            _logger.LogError(ex, "Error in installing ELLETOR runtime.");
            PopupWindowProvider.ShowErrorAndWaitForClose("Error in installing ELLETOR runtime.", PopupButtonType.Ok, true);
        }
        finally
        {
            // Cleared only after the awaited call ends. An info event raised during the call
            // therefore takes the Installed branch in the handler.
            IsCurrentlyInstalling = false;
        }
    }

    public override void CancelOperations()
    {
        // Does nothing when the base holds no token source.
        CancellationTokenSource?.Cancel();
    }

    public void RegisterEvents()
    {
        _installerService.ElletorRuntimeInfoRecieved += OnElletorRuntimeInfoRecieved;
    }

    public void UnregisterEvents()
    {
        _installerService.ElletorRuntimeInfoRecieved -= OnElletorRuntimeInfoRecieved;
    }

    public override async Task DoStartActionAsync()
    {
        await base.DoStartActionAsync();
        // The handler is removed again in DoEndActionAsync. Two starts without an end in between
        // would run the handler twice for each event.
        RegisterEvents();
        InstallationPageStatus = WizardInstallationPageStatus.Actual;
        // Next and Install stay locked and the status shows Checking until the info event reports
        // a value.
        if (_installerService.IsElletorRuntimeInstalled is null) // Info not received yet
        {
            IsEnabledToGoNext = false;
            WizardPageResult = Enums.WizardPageResult.NotInstalled;
            IsEnabledToStartInstallation = false;
            InstallationStatus = InstallationStatus.Checking;
        }
        else
        {
            IsEnabledToGoNext = _installerService.IsElletorRuntimeInstalled.Value;
            WizardPageResult = _installerService.IsElletorRuntimeInstalled.Value ? Enums.WizardPageResult.AlreadyInstalled : Enums.WizardPageResult.NotInstalled;
            // Install is enabled exactly when Next is not, so the user has one way forward.
            IsEnabledToStartInstallation = !IsEnabledToGoNext;
            InstallationStatus = _installerService.IsElletorRuntimeInstalled.Value
                 ? Enums.InstallationStatus.Installed
                 : Enums.InstallationStatus.NotInstalled;
        }
    }

    public override async Task DoEndActionAsync()
    {
        await base.DoEndActionAsync();
        UnregisterEvents();
        // Holds the last value set by start, by the handler or by neither. It stays NotInstalled
        // if no info arrived while the page was shown.
        _wizardContext.RuntimeStatus = WizardPageResult;
    }

    private void OnElletorRuntimeInfoRecieved(object sender, EventArgs eventArgs)
    {
        // The handler reads .Value below, so the flag must already be set before the service
        // raises the event.
        Guard.IsNotNullInContext(_installerService.IsElletorRuntimeInstalled, $"{nameof(_installerService)}.{nameof(_installerService.IsElletorRuntimeInstalled)}");
        IsEnabledToGoNext = _installerService.IsElletorRuntimeInstalled.Value;
        IsEnabledToStartInstallation = !_installerService.IsElletorRuntimeInstalled.Value;
        // A null flag matches neither arm, and the guard above is meant to keep that case from
        // reaching the switch.
        InstallationStatus = _installerService.IsElletorRuntimeInstalled switch
        {
            true => Enums.InstallationStatus.Installed,
            false => Enums.InstallationStatus.NotInstalled,
        };
        // A value reported during this visit's install counts as Installed. Otherwise a present
        // runtime counts as AlreadyInstalled.
        if (IsCurrentlyInstalling)
        {
            // Example: an install is running and the event reports true, so the result is
            // Installed. If it reports false, the result is NotInstalled.
            WizardPageResult = _installerService.IsElletorRuntimeInstalled.Value ? Enums.WizardPageResult.Installed : Enums.WizardPageResult.NotInstalled;
        }
        else
        {
            WizardPageResult = _installerService.IsElletorRuntimeInstalled.Value ? Enums.WizardPageResult.AlreadyInstalled : Enums.WizardPageResult.NotInstalled;
        }
    }
}
