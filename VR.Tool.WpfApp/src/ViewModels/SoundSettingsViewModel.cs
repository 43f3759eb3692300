/*
 * Puts the sound device choice, volumes, microphone mute and two sound tests in front of the UI by
 * passing each value to the sound devices provider. The provider's change events are turned into
 * property change notifications, so bindings read the provider again instead of a copy held here.
 * Each start command makes new cancellation token sources, and each stop command cancels the
 * source stored at that moment, so a stop only reaches the run started most recently. The
 * microphone test records and then plays the recording back, and AudioInputActionType follows each
 * phase. It returns to AvailableToRecordSound when the test ends.
 */
#nullable enable
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Interfaces;
using VR.Tool.Device.EventArguments;
using VR.Tool.WpfApp.Enums;
using VR.Tool.WpfApp.Factories;
using VR.Tool.WpfApp.Models;
using VR.Tool.WpfApp.Services;

namespace VR.Tool.WpfApp.ViewModels
{
    public class SoundSettingsViewModel : ViewModelBase
    {
        private readonly IDevice _device;
        private readonly ILogger<SoundSettingsViewModel> _logger;
        private readonly IPopupWindowProvider _popupWindowProvider;
        private readonly ISoundDevicesProvider _soundDevicesProvider;
        private ICommand _startPlayingSoundCommand;
        private ICommand _stopPlayingSoundCommand;
        private ICommand _startRecordingSoundCommand;
        private ICommand _stopPlayingRecordedSoundCommand;
        private ICommand _stopRecordingSoundCommand;
        private int _soundPlayingProgressPercentage = 0;
        private int _soundRecordingProgressPercentage = 0;
        private bool _isEnabledToPlaySound = true;
        private AudioInputActionType _audioInputActionType = AudioInputActionType.AvailableToRecordSound;
        /// <summary>
        /// These sources are replaced at the start of each run. A stop pressed before any start
        /// cancels one of these first instances, and the next start throws that instance away.
        /// </summary>
        private CancellationTokenSource _playingSoundCancellationTokenSource = new();
        private CancellationTokenSource _recordingSoundCancellationTokenSource = new();
        private CancellationTokenSource _playingRecordedSoundCancellationTokenSource = new();

        public SoundSettingsViewModel(IDevice device, ILogger<SoundSettingsViewModel> logger,
            IPopupWindowProvider popupWindowProvider, ISoundDevicesProvider soundDevicesProvider,
            IResettingDeviceParameterFactory resettingDeviceParameterFactory)
        {
            _device = device;
            // The HMD audio switch is built by the factory from the device's IsSoundEnabled value;
            // this class only exposes what the factory returns.
            IsHmdAudioEnabled = resettingDeviceParameterFactory.Create(_device.IsSoundEnabled, true);
            // Opening or closing the device triggers a refresh of the provider's audio source
            // lists.
            _device.OpenedStateChanged += Device_OpenedStateChanged;

            _logger = logger;
            _popupWindowProvider = popupWindowProvider;
            _soundDevicesProvider = soundDevicesProvider;

            // The command parameter is ignored. The start handlers are async void, so the command
            // returns at once and every failure has to be handled inside the handler.
            _startPlayingSoundCommand = new RelayCommand(p => OnStartPlayingSoundAsync());
            _stopPlayingSoundCommand = new RelayCommand(p => OnStopPlayingSound());

            _startRecordingSoundCommand = new RelayCommand(p => OnStartRecordingSoundAsync());
            _stopRecordingSoundCommand = new RelayCommand(p => OnStopRecordingSound());
            _stopPlayingRecordedSoundCommand = new RelayCommand(p => OnStopPlayingRecordedSound());

            // Each provider event maps to exactly one property name, so the binding on that
            // property reads the provider getter again.
            _soundDevicesProvider.DefaultAudioOutputSourceChanged += (s, e) => OnPropertyChanged(nameof(DefaultAudioOutput));
            _soundDevicesProvider.DefaultAudioOutputVolumeChanged += (s, e) => OnPropertyChanged(nameof(DefaultAudioOutputVolume));
            _soundDevicesProvider.DefaultAudioInputSourceChanged += (s, e) => OnPropertyChanged(nameof(DefaultAudioInput));
            _soundDevicesProvider.DefaultAudioInputVolumeChanged += (s, e) => OnPropertyChanged(nameof(DefaultAudioInputVolume));
            _soundDevicesProvider.DefaultAudioInputSourceMuteChanged += (s, e) => OnPropertyChanged(nameof(DefaultAudioInputMuted));
            _soundDevicesProvider.AudioOutputSourcesChanged += (s, e) => OnPropertyChanged(nameof(AudioOutputSources));
            _soundDevicesProvider.AudioInputSourcesChanged += (s, e) => OnPropertyChanged(nameof(AudioInputSources));
        }

        [SuppressMessage("Minor Code Smell", "S1144:Unused private types or members should be removed", Justification = "Used in XAML")]
        public SoundSettingsViewModel()
        {
        }

        public MMDeviceDto[] AudioOutputSources => _soundDevicesProvider.AudioOutputSources;
        public MMDeviceDto[] AudioInputSources => _soundDevicesProvider.AudioInputSources;

        public MMDeviceDto? DefaultAudioOutput
        {
            get => _soundDevicesProvider.DefaultAudioOutput;
            set
            {
                // A null pushed by the binding is dropped, so the provider's default device is
                // never cleared through this setter, though the getter can still return null.
                if (value == null)
                    return;
                _soundDevicesProvider.DefaultAudioOutput = value;
            }
        }

        public MMDeviceDto? DefaultAudioInput
        {
            get => _soundDevicesProvider.DefaultAudioInput;
            set
            {
                if (value == null)
                    return;
                _soundDevicesProvider.DefaultAudioInput = value;
            }
        }

        /// <summary>
        /// Volume and mute values go to the provider unchanged, null included; this class does no
        /// range checking.
        /// </summary>
        public double? DefaultAudioOutputVolume 
        {
            get => _soundDevicesProvider.SelectedAudioOutputVolume;
            set => _soundDevicesProvider.SelectedAudioOutputVolume = value;
        }

        public double? DefaultAudioInputVolume
        {
            get => _soundDevicesProvider.SelectedAudioInputVolume;
            set => _soundDevicesProvider.SelectedAudioInputVolume = value;
        }
        
        public bool? DefaultAudioInputMuted
        {
            get => _soundDevicesProvider.IsSelectedAudioInputMuted;
            set => _soundDevicesProvider.IsSelectedAudioInputMuted = value;
        }

        [SuppressMessage("Minor Code Smell", "S1144:Unused private types or members should be removed", Justification = "Used in XAML")]
        public IDeviceParameter<bool>? IsHmdAudioEnabled { get; init; }

        public ICommand StartPlayingSoundCommand => _startPlayingSoundCommand;
        public ICommand StopPlayingSoundCommand => _stopPlayingSoundCommand;
        public ICommand StartRecordingSoundCommand => _startRecordingSoundCommand;
        public ICommand StopRecordingSoundCommand => _stopRecordingSoundCommand;
        public ICommand StopPlayingRecordedSoundCommand => _stopPlayingRecordedSoundCommand;

        /// <summary>
        /// This is false while a playback test runs and goes back to true in the finally block of
        /// OnStartPlayingSoundAsync, whether the test ends normally, is cancelled or fails.
        /// </summary>
        public bool IsEnabledToPlaySound
        {
            get => _isEnabledToPlaySound;
            set
            {
                SetProperty(ref _isEnabledToPlaySound, value);
            }
        }

        public int SoundPlayingProgressPercentage
        {
            get => _soundPlayingProgressPercentage;
            set
            {
                SetProperty(ref _soundPlayingProgressPercentage, value);
            }
        }

        public int SoundRecordingProgressPercentage
        {
            get => _soundRecordingProgressPercentage;
            set
            {
                SetProperty(ref _soundRecordingProgressPercentage, value);
            }
        }

        /// <summary>
        /// The order is AvailableToRecordSound, then RecordingSound, then PlayingRecordedSound,
        /// then back to AvailableToRecordSound from the finally block.
        /// </summary>
        public AudioInputActionType AudioInputActionType
        {
            get => _audioInputActionType;
            set
            {
                SetProperty(ref _audioInputActionType, value);
            }
        }

        private async void OnStartPlayingSoundAsync()
        {
            // A new source for each run means a stop that cancelled an earlier run's source has no
            // effect on this run.
            _playingSoundCancellationTokenSource = new();
            // Progress<T> captures the synchronization context when it is created, so when this
            // runs from a command on the UI thread, the percentage setter also runs on that
            // thread.
            IProgress<int> progress = new Progress<int>(step => SoundPlayingProgressPercentage = step);
            IsEnabledToPlaySound = false;
            try
            {
                // Cancellation by the stop command ends up in the empty OperationCanceledException
                // handler, so stopping shows no error.
                await _soundDevicesProvider.PlaySoundAsync(progress, _playingSoundCancellationTokenSource.Token);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error while playing wave file");
                _popupWindowProvider.ShowErrorAndWaitForClose("Error while playing wave file");
            }
            finally
            {
                // The reset to 0 is queued after any earlier reports, so the bar ends empty even
                // after a cancelled or failed run.
                progress.Report(0);
                IsEnabledToPlaySound = true;
            }
        }

        private async void OnStartRecordingSoundAsync()
        {
            // Both sources are renewed because each phase can be stopped on its own.
            _recordingSoundCancellationTokenSource = new();
            _playingRecordedSoundCancellationTokenSource = new();
            // One progress instance feeds both the recording phase and the playback phase, so the
            // same bar shows each phase in turn.
            IProgress<int> progress = new Progress<int>(step => SoundRecordingProgressPercentage = step);
            AudioInputActionType = AudioInputActionType.RecordingSound;
            try
            {
                // The inner try tells a cancellation apart from an error, and the outer try makes
                // sure the finally block resets the state in both cases.
                try
                {
                    //Test microphone recording
                    await _soundDevicesProvider.RecordSoundAsync(progress, _recordingSoundCancellationTokenSource.Token);
                    //Play recorded microphone sounds
                    AudioInputActionType = AudioInputActionType.PlayingRecordedSound;
                    await _soundDevicesProvider.PlayRecordedSoundAsync(progress, _playingRecordedSoundCancellationTokenSource.Token);
                }
                catch (OperationCanceledException)
                {
                    // Only a stopped recording leads to playback. For example, pressing stop while
                    // recording makes RecordSoundAsync throw, the recording source reports
                    // cancellation, and whatever was recorded is played back. A cancellation
                    // thrown while playing back finds the recording source not cancelled, unless
                    // stop recording was also pressed after recording had finished, and then
                    // nothing more runs.
                    if (_recordingSoundCancellationTokenSource.IsCancellationRequested)
                    {
                        //Play recorded microphone sounds
                        AudioInputActionType = AudioInputActionType.PlayingRecordedSound;
                        // An exception thrown inside this catch block would not be handled by the
                        // sibling catch (Exception) below, so playback here needs its own
                        // handlers.
                        try
                        {
                            await _soundDevicesProvider.PlayRecordedSoundAsync(progress, _playingRecordedSoundCancellationTokenSource.Token);
                        }
                        catch (OperationCanceledException)
                        {
                        }
                        catch (Exception playingRecordedSoundException)
                        {
                            _logger.LogError(playingRecordedSoundException, "Error while playing recorded sound");
                            _popupWindowProvider.ShowErrorAndWaitForClose("Error while playing recorded sound");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This catches errors from RecordSoundAsync and from the first
                    // PlayRecordedSoundAsync call.
                    _logger.LogError(ex, "Error while testing audio input");
                    _popupWindowProvider.ShowErrorAndWaitForClose("Error while testing audio input");
                }
            }
            finally
            {
                progress.Report(0);
                // Resetting here lets the user start a new microphone test after any outcome.
                AudioInputActionType = AudioInputActionType.AvailableToRecordSound;
            }
        }

        /// <summary>
        /// This cancels only the source stored by the latest OnStartPlayingSoundAsync call.
        /// </summary>
        private void OnStopPlayingSound() => _playingSoundCancellationTokenSource.Cancel();

        private void OnStopRecordingSound() => _recordingSoundCancellationTokenSource.Cancel();

        /// <summary>
        /// This ends the playback phase of the microphone test through the token passed to
        /// PlayRecordedSoundAsync.
        /// </summary>
        private void OnStopPlayingRecordedSound() => _playingRecordedSoundCancellationTokenSource.Cancel();

        /// <summary>
        /// Sources are refreshed for both opening and closing, because the event carries no detail
        /// that is checked here.
        /// </summary>
        private void Device_OpenedStateChanged(object? sender, EventArgs e) => _soundDevicesProvider.RefreshAudioSources();
    }
}
