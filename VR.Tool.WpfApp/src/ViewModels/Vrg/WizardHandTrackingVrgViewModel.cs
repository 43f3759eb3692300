/*
 * Sets up the wizard's hand-tracking driver page and polls the installation state while the page
 * is active. DoStartActionAsync records whether the driver was already present, creates a new
 * cancellation source and starts a background loop. Every five seconds until cancelled, that loop
 * copies the installation service's status into the page's status and enablement properties.
 * Installation itself is handed to the service without awaiting it, and the loop picks up the
 * resulting state.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Interfaces;
using VR.Tool.WpfApp.Contexts;
using VR.Tool.WpfApp.Options;
using VR.Tool.WpfApp.Services;

namespace VR.Tool.WpfApp.ViewModels.Vrg
{
    public class WizardHandTrackingVrgViewModel : WizardHandTrackingViewModelBase
    {
        private readonly IOptions<UrlOptions> _urlOptions;
        private readonly IUltraleapInstallationService _ultraleapInstallationService;

        public WizardHandTrackingVrgViewModel()
        {
        }

        public WizardHandTrackingVrgViewModel(
            IOptions<UrlOptions> urlOptions,
            IDevice device,
            IPopupWindowProvider popupWindowProvider,
            ISystemRegistryService systemRegistryService,
            ILogger<WizardHandTrackingViewModelBase> logger,
            WizardContext wizardContext,
            IUltraleapInstallationService ultraleapInstallationService)
            : base(device, popupWindowProvider, systemRegistryService, logger, wizardContext)
        {
            _ultraleapInstallationService = ultraleapInstallationService;

            _urlOptions = urlOptions;

            this.Install = new RelayCommand(_ => this.OnInstall(), () => true);

            IsEnabledToSkip = true;
            BackgroundImageSource = "/Images/ultraleap.png";
            DisplayName = TranslationManager.Instance.Translate("WizardDriversPage_UltraleapDriver");
            Description = TranslationManager.Instance.Translate("WizardUltraleapDriver_Description");
        }

        public override void OnInstall()
        {
            // The returned task is discarded, so its completion and any exception are not observed
            // here; the polling loop reports progress instead.
            _ = _ultraleapInstallationService.InstallAsync();
        }

        public override async Task DoStartActionAsync()
        {
            await base.DoStartActionAsync();

            InstallationPageStatus = Enums.WizardInstallationPageStatus.Actual;
            WasAlreadyInstalled = _ultraleapInstallationService.WasUltraleapAlreadyInstalled();
            // A new source is created on every start, so a token cancelled by an earlier
            // activation does not stop the new loop at once.
            CancellationTokenSource = new CancellationTokenSource();
            CheckInstallationTask = Task.Run(async () => await this.CheckUltraleapDriverInstallationAsync(CancellationTokenSource.Token));
        }

        private async Task CheckUltraleapDriverInstallationAsync(CancellationToken cancellationToken)
        {
            InstallationStatus = Enums.InstallationStatus.Checking;

            while (!cancellationToken.IsCancellationRequested)
            {
                var status = _ultraleapInstallationService.CheckInstallationStatus();
                HandTrackingInstallationStatus = status.InstallationStatus;
                IsEnabledToGoNext = status.IsEnabledToGoNext;
                IsEnabledToStartInstallation = status.IsEnabledToStartInstallation;
                // A null value leaves the flag read at start unchanged.
                if (status.WasAlreadyInstalled.HasValue)
                {
                    WasAlreadyInstalled = status.WasAlreadyInstalled.Value;
                }

                // Cancellation during this delay ends the loop by throwing, rather than through
                // the while condition.
                await Task.Delay(5000, cancellationToken);
            }
        }
    }
}
