/*
 * Runs the hand-tracking step of the setup wizard. When the step starts, it records whether
 * Ultraleap was already installed and starts a background loop. Every 5 seconds the loop checks
 * the headset for a Leap controller and refreshes the installation status and the wizard's
 * navigation flags. The install command and the loop share a single-slot semaphore, so status
 * checks pause while an install runs. The token source and loop task are kept in base-class
 * properties that DoStartActionAsync sets.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Selvelix.WPF.Utils.Commands;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Interfaces;
using VR.Tool.WpfApp.Contexts;
using VR.Tool.WpfApp.Enums;
using VR.Tool.WpfApp.Exceptions;
using VR.Tool.WpfApp.Options;
using VR.Tool.WpfApp.Services;

namespace VR.Tool.WpfApp.ViewModels.Dorranix
{
    public class WizardHandTrackingDorranixViewModel : WizardHandTrackingViewModelBase
    {
        private readonly ISystemRegistryService _systemRegistryService;
        private readonly IUltraleapInstallationService _ultraleapInstallationService;

        private IDevice _device;
        /// <summary>
        /// Serializes the install action with the polling loop.
        /// </summary>
        private readonly SemaphoreSlim _ultraleapInstallationSemaphore = new(1, 1);

        public WizardHandTrackingDorranixViewModel()
        {
        }

        public WizardHandTrackingDorranixViewModel(IOptions<UrlOptions> urlOptions, 
            IDevice device, 
            IPopupWindowProvider popupWindowProvider, 
            ISystemRegistryService systemRegistryService,
            ILogger<WizardHandTrackingViewModelBase> logger, WizardContext wizardContext, IUltraleapInstallationService ultraleapInstallationService)
            : base(device, popupWindowProvider, systemRegistryService, logger, wizardContext)
        {
            _device = device;
            _systemRegistryService = systemRegistryService;
            _ultraleapInstallationService = ultraleapInstallationService;


            // CanExecute always returns true. Whether installing is allowed is published through
            // IsEnabledToStartInstallation instead.
            Install = new RelayCommand(_ => OnInstallAsync(), () => true);
            // Skipping the step is allowed from the start, and again after every install attempt.
            IsEnabledToSkip = true;
        }

        public override async Task DoStartActionAsync()
        {
            await base.DoStartActionAsync();
            InstallationPageStatus = WizardInstallationPageStatus.Actual;
            // Captured before polling begins. A later status result only overwrites it when it
            // carries a value.
            WasAlreadyInstalled = _ultraleapInstallationService.WasUltraleapAlreadyInstalled();

            // A new source is made on each start. The loop's token is read from this property when
            // the task runs.
            CancellationTokenSource = new();
            CheckInstallationTask = Task.Run(async () =>
            {
                await CheckUltraleapDriverInstallationAsync(CancellationTokenSource.Token);
            });
        }

        public override async void OnInstallAsync()
        {
            // Waits without a token, so an install request goes ahead once the current poll pass
            // releases the semaphore, even after the loop has been cancelled.
            await _ultraleapInstallationSemaphore.WaitAsync();

            try
            {
                // Skipping is disabled during the install, so the step cannot be skipped partway
                // through.
                IsEnabledToSkip = false;
                InstallationStatus = InstallationStatus.InProgress;
                await _ultraleapInstallationService.InstallAsync();

                UpdateUltraleapStatus();
            }
            catch (Exception exception)
            {
                PopupWindowProvider.ShowErrorAndWaitForClose(exception.Message);
            }
            finally
            {
                IsEnabledToSkip = true;
                // Released after every finish, so skipping is re-enabled and status polling goes on.
                _ultraleapInstallationSemaphore.Release();
            }
        }

        private void UpdateUltraleapStatus()
        {
            var statusResult = _ultraleapInstallationService.CheckInstallationStatus();
            HandTrackingInstallationStatus = statusResult.InstallationStatus;
            IsEnabledToGoNext = statusResult.IsEnabledToGoNext;
            IsEnabledToStartInstallation = statusResult.IsEnabledToStartInstallation;
            // A null WasAlreadyInstalled carries no value, so the one captured in
            // DoStartActionAsync is kept.
            if (statusResult.WasAlreadyInstalled is not null)
            {
                WasAlreadyInstalled = statusResult.WasAlreadyInstalled.Value;
            }
        }

        private async Task CheckUltraleapDriverInstallationAsync(CancellationToken cancellationToken)
        {
            // Set once before the loop. Later passes update only the hand-tracking status and
            // flags.
            InstallationStatus = InstallationStatus.Checking;

            while (!cancellationToken.IsCancellationRequested)
            {
                await _ultraleapInstallationSemaphore.WaitAsync(cancellationToken);

                // Controller detection runs while holding the semaphore, so it never overlaps an
                // install.
                var isLeapMotionDetected = _ultraleapInstallationService.HeadsetHasLeapController();
                if (!isLeapMotionDetected)
                {
                    HandTrackingInstallationStatus = HandTrackingInstallationStatus.LeapNotDetected;
                    IsEnabledToGoNext = false;
                    IsEnabledToStartInstallation = false;

                    // Released before the delay, like the finally block below, so the install
                    // action can run during the pause.
                    _ultraleapInstallationSemaphore.Release();
                    await Task.Delay(5000, cancellationToken);
                    continue;
                }
                
                try
                {
                    UpdateUltraleapStatus();
                }
                catch (UnableToDeterminateUltraleapVersionException exception)
                {
                    // Cancelling stops this loop. The error popup is shown and the loop returns
                    // without further checks.
                    CancellationTokenSource?.Cancel();
                    PopupWindowProvider.ShowErrorAndWaitForClose(exception.Message);
                    return;
                }
                finally
                {
                    _ultraleapInstallationSemaphore.Release();
                    await Task.Delay(5000, cancellationToken);
                }
            }
        }
    }
}
