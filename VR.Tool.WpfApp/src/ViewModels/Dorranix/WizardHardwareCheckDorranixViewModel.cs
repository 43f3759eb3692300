/*
 * Extends the wizard's hardware-check step so that an audio update runs alongside the base
 * hardware check. The audio update has its own cancellation token source, which is renewed on each
 * start and cancelled on end.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Settings;
using VR.Tool.Installer.Interfaces;
using VR.Tool.WpfApp.Contexts;

namespace VR.Tool.WpfApp.ViewModels.Dorranix
{
    public partial class WizardHardwareCheckDorranixViewModel : WizardHardwareCheckBaseViewModel
    {
        private readonly IDevice _device;
        private readonly IPopupWindowProvider _popupProvider;
        private readonly IAudioInstaller _audioInstaller;
        private readonly WizardContext _wizardContext;

        /// <summary>
        /// Null until the step first starts, then replaced on every start.
        /// </summary>
        private CancellationTokenSource? _checkAudioTokenSource;

        public WizardHardwareCheckDorranixViewModel()
        {
        }

        public WizardHardwareCheckDorranixViewModel(
            IDevice device,
            IPopupWindowProvider popupWindowProvider,
            ILogger<WizardHardwareCheckBaseViewModel> logger,
            IComputerComponentInformationService computerComponentInformationService,
            ApplicationSettings applicationSettings, IAudioInstaller audioInstaller, WizardContext wizardContext)
            : base(device, popupWindowProvider, logger, computerComponentInformationService, applicationSettings)
        {
            _device = device;
            _popupProvider = popupWindowProvider;
            _audioInstaller = audioInstaller;
            _wizardContext = wizardContext;
        }

        public override async Task DoStartActionAsync()
        {
            // Cancels any earlier audio run before creating the new source, so a restart signals
            // the previous audio update to stop.
            _checkAudioTokenSource?.Cancel();
            _checkAudioTokenSource = new CancellationTokenSource();
            var hardwareCheckTask = base.DoStartActionAsync();
            var audioTask = UpdateAudioIfNeededAsync(_checkAudioTokenSource.Token);
            // Both tasks run concurrently. WhenAll completes only after both finish, and rethrows
            // if either one faults.
            await Task.WhenAll(hardwareCheckTask, audioTask);
        }

        public override async Task DoEndActionAsync()
        {
            // Audio work is told to stop before the base end action runs.
            _checkAudioTokenSource?.Cancel();
            await base.DoEndActionAsync();
        }
    }
}
