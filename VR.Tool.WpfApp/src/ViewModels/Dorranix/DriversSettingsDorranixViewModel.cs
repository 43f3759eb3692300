/*
 * Drives the Ultraleap section of the drivers settings page. While the view is loaded, a
 * background loop refreshes the hand-tracking installation status and version every 5 seconds, and
 * a command installs or repairs the driver. The loop and the install action share one single-slot
 * semaphore, so a status check never runs while an install is in progress, and the other way
 * round. OnUserControlLoaded creates the cancellation token source and starts the loop, and
 * OnUserControlUnloaded cancels it. The install action needs that token source to exist. The page
 * also exposes an EULA link and the IPD overlay and rounding settings taken from the OpenVR
 * driver.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Selvelix.Common;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Installer.Interfaces;
using VR.Tool.WpfApp.Enums;
using VR.Tool.WpfApp.Exceptions;
using VR.Tool.WpfApp.Options;
using VR.Tool.WpfApp.Services;
using Selvelix.WPF.Utils.Commands;
using System.Windows.Input;
using System.Diagnostics;

namespace VR.Tool.WpfApp.ViewModels.Dorranix
{
    public class DriversSettingsDorranixViewModel : DriversSettingsViewModelBase
    {
        private readonly ILogger<DriversSettingsDorranixViewModel> _logger;
        private readonly IUltraleapInstallationService _ultraleapInstallationService;
        private readonly IOptions<UrlOptions> _urlOptions;

        /// <summary>
        /// Single slot shared by the polling loop and the install action. Whoever holds it is the
        /// only code in this class calling the installation service.
        /// </summary>
        private readonly SemaphoreSlim _ultraleapInstallationSemaphore = new(1, 1);

        /// <summary>
        /// Starts false, so installing is reported as unavailable until the first status check sets
        /// it.
        /// </summary>
        private bool _isEnabledToInstallOrRepairUltraleap = false;

        private HandTrackingInstallationStatus _ultraleapInstallationStatus;
        private string _ultraleapVersion;

        /// <summary>
        /// Created on each load. It is cancelled on unload, or when the version cannot be
        /// determined. The install action waits on its token.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        private Task _checkInstallationTask;

        /// <summary>
        /// Stops a second poll loop from starting when Loaded fires again without an Unloaded in
        /// between.
        /// </summary>
        private bool _isLoaded;

        public DriversSettingsDorranixViewModel()
        {
        }

        public DriversSettingsDorranixViewModel(IUltraleapInstallationService ultraleapInstallationService, 
            IServiceProvider serviceProvider, 
            IInstallerService installerService, 
            IPopupWindowProvider popupProvider, 
            ILocalizedEnumViewModelFactory localizedEnumViewModelFactory, 
            IOpenVrDriver openVrDriver,
            ILogger<DriversSettingsDorranixViewModel> logger, 
            IOptions<UrlOptions> urlOptions)
            : base(serviceProvider, installerService, popupProvider, logger)
        {
            _logger = logger;
            _ultraleapInstallationService = ultraleapInstallationService;
            _urlOptions = urlOptions;

            // The async void handler runs fire-and-forget. It catches its own errors, since the
            // command cannot observe them.
            InstallOrRepairUltraleapCommand = new RelayCommand(p => { OnInstallOrRepairlUltraleapAsync(); });
            ShowEulaCommand = new RelayCommand(p => { OnShowEulaCommand(); });

            UserControlLoadedCommand = new RelayCommand(p => { OnUserControlLoaded(); });
            UserControlUnloadedCommand = new RelayCommand(p => { OnUserControlUnloaded(); });

            // IPD settings are read once from the OpenVR driver. The rounding enum is wrapped for
            // localized display.
            IpdOverlay = openVrDriver.IpdOverlay;
            IpdRounding = localizedEnumViewModelFactory.GetLocalizedEnumViewModel(openVrDriver.IpdRounding);
        }

        public ICommand InstallOrRepairUltraleapCommand { get; }

        public HandTrackingInstallationStatus UltraleapInstallationStatus
        {
            get => _ultraleapInstallationStatus;
            set => SetProperty(ref _ultraleapInstallationStatus, value);
        }

        public bool IsEnabledToInstallOrRepairUltraleap
        {
            get => _isEnabledToInstallOrRepairUltraleap;
            set => SetProperty(ref _isEnabledToInstallOrRepairUltraleap, value);
        }

        public string UltraleapVersion
        {
            get => _ultraleapVersion;
            set => SetProperty(ref _ultraleapVersion, value);
        }

        public ICommand ShowEulaCommand { get; }

        public IBoolRegister IpdOverlay { get; }

        public LocalizedEnumViewModel<IpdRoundingType> IpdRounding { get; }

        public ICommand UserControlLoadedCommand { get; }

        public ICommand UserControlUnloadedCommand { get; }

        private void OnShowEulaCommand()
        {
            // A missing EULA URL becomes an empty string. UseShellExecute lets the OS open the URL
            // with its default handler instead of treating it as an executable.
            var processInfo = new ProcessStartInfo { FileName = _urlOptions.Value.UltraleapEulaUrl ?? "", UseShellExecute = true };
            Process.Start(processInfo);
        }


        private async void OnInstallOrRepairlUltraleapAsync()
        {
            // The token source only exists after OnUserControlLoaded has run, so the command must
            // not be invoked before the view is loaded.
            Guard.IsNotNullInContext(_cancellationTokenSource, nameof(_cancellationTokenSource));

            // Blocks until the poll loop releases the semaphore; a cancelled token ends the action
            // here, before the status is touched.
            try
            {
                await _ultraleapInstallationSemaphore.WaitAsync(_cancellationTokenSource.Token);
            }
            catch (OperationCanceledException)
            {
                return;
            }

            try
            {
                // Status is set to InProgress before the install starts, so the view shows
                // activity while the poll loop is held off.
                UltraleapInstallationStatus = HandTrackingInstallationStatus.InProgress;

                await _ultraleapInstallationService.InstallAsync();

                // Refreshes at once instead of waiting up to 5 seconds for the next poll pass.
                UpdateUltraleapStatus();
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, "Ultraleap installation or status refresh failed.");
                PopupWindowProvider.ShowErrorAndWaitForClose(exception.Message);
            }
            finally
            {
                // Released once InstallAsync and the status refresh complete or fail.
                _ultraleapInstallationSemaphore.Release();
            }
        }

        /// <summary>
        /// Poll loop: each pass takes the semaphore, refreshes status, releases the semaphore and
        /// sleeps 5000 ms. Cancelling the token usually ends the loop through an
        /// OperationCanceledException from WaitAsync or Task.Delay, not through the while check.
        /// </summary>
        private async Task CheckUltraleapDriverInstallationAsync(CancellationToken cancellationToken)
        {
            while (!cancellationToken.IsCancellationRequested)
            {
                await _ultraleapInstallationSemaphore.WaitAsync(cancellationToken);

                try
                {
                    UpdateUltraleapStatus();
                }
                catch (UnableToDeterminateUltraleapVersionException exception)
                {
                    // Cancelling the shared source stops this loop. It also makes any later
                    // install attempt return at its WaitAsync, until the view is unloaded and
                    // loaded again with a fresh source.
                    _cancellationTokenSource?.Cancel();
                    PopupWindowProvider.ShowErrorAndWaitForClose(exception.Message);
                    return;
                }
                finally
                {
                    _ultraleapInstallationSemaphore.Release();
                    // The delay comes after the release, so the install action can take the
                    // semaphore during the pause. On the error path the token is already
                    // cancelled, so this delay throws and the task ends cancelled.
                    await Task.Delay(5000, cancellationToken);
                }
            }
        }

        private void UpdateUltraleapStatus()
        {
            var statusResult = _ultraleapInstallationService.CheckInstallationStatus();
            UltraleapInstallationStatus = statusResult.InstallationStatus;
            IsEnabledToInstallOrRepairUltraleap = statusResult.IsEnabledToStartInstallation;

            // The version is fetched only when the status is Installed. In any other status the
            // last known UltraleapVersion stays as it was.
            if (UltraleapInstallationStatus == HandTrackingInstallationStatus.Installed)
            {
                UltraleapVersion = _ultraleapInstallationService.GetUltraleapVersion();
            }
        }

        private void OnUserControlLoaded()
        {
            if (!_isLoaded)
            {
                // A new source is made on each load, because the previous one was cancelled on
                // unload and stays cancelled.
                _cancellationTokenSource = new();
                // Task.Run starts the loop on a thread-pool thread instead of the UI thread.
                _checkInstallationTask = Task.Run(async () => { await CheckUltraleapDriverInstallationAsync(_cancellationTokenSource.Token); });
            }

            _isLoaded = true;
        }

        private void OnUserControlUnloaded()
        {
            // Null-conditional because Unloaded can arrive before any Loaded. Clearing _isLoaded
            // lets the next Loaded start a fresh loop.
            _cancellationTokenSource?.Cancel();
            _isLoaded = false;
        }
    }
}
