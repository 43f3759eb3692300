/*
 * Tracks the system's active audio output (render) and input (capture) endpoints and their
 * defaults, exposes volume and mute for the default devices, and plays or records short test
 * sounds. Device lists and defaults are cached as MMDeviceDto objects and kept current by refresh
 * methods that the audio notification client triggers, and each refresh raises the matching change
 * events. Device access goes through _context.Invoke. RecordSoundAsync fills a shared in-memory
 * WAV stream through the DataAvailable handler, and PlayRecordedSoundAsync replays that stream, so
 * a recording must be started before it can be played back.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System;
using System.Linq;
using AudioEndPointControllerWrapper;
using NAudio.CoreAudioApi;
using NAudio.Wave;
using VR.Tool.WpfApp.Extensions;
using VR.Tool.WpfApp.Models;
using Selvelix.Common;
using Selvelix.Common.Helpers;
using Selvelix.WPF.Utils;
using Role = NAudio.CoreAudioApi.Role;

namespace VR.Tool.WpfApp.Services;
public class SoundDevicesProvider : ISoundDevicesProvider
{
    public event EventHandler? DefaultAudioOutputVolumeChanged;
    public event EventHandler? DefaultAudioInputVolumeChanged;
    public event EventHandler? DefaultAudioOutputSourceChanged;
    public event EventHandler? DefaultAudioInputSourceChanged;
    public event EventHandler? DefaultAudioInputSourceMuteChanged;
    public event EventHandler? AudioOutputSourcesChanged;
    public event EventHandler? AudioInputSourcesChanged;

    /// <summary>
    /// Initial capacity in bytes for the sound MemoryStreams; a longer sound still fits because a
    /// MemoryStream grows past its initial capacity.
    /// </summary>
    private const int _soundStreamCapacity = 2000000;
    private readonly IContext _context;
    private readonly IAudioNotificationClient _audioNotificationClient;
    private readonly List<MMDeviceDto> _audioOutputSources = [];
    private readonly List<MMDeviceDto> _audioInputSources = [];
    private MMDeviceDto? _defaultAudioOutput;
    private MMDeviceDto? _defaultAudioInput;
    /// <summary>
    /// Live MMDevice of the current default output, kept so the volume notification handler can be
    /// detached from the same object it was attached to when the default changes.
    /// </summary>
    private MMDevice? _internalDefaultAudioOutputForEventHandling;
    private MMDevice? _internalDefaultAudioInputForEventHandling;
    /// <summary>
    /// Shared by RecordSoundAsync, CaptureOnDataAvailable and PlayRecordedSoundAsync; null until
    /// the first recording starts.
    /// </summary>
    private MemoryStream? _recordAndPlaySoundStream;
    private WaveFileWriter? _recordAndPlayWriter;
    /// <summary>
    /// Set to 5000 when recording starts and lowered to the elapsed time if the recording is
    /// cancelled.
    /// </summary>
    private int? _recordingSoundDurationMilliseconds;
    private readonly string _testOutputSampleWaveFile = PathHelper.CreateAbsolutePathInExecutableDirectory(@"Content/sample.wav");

    public SoundDevicesProvider(IContext context, IAudioNotificationClient audioNotificationClient)
    {
        _context = context;
        _audioNotificationClient = audioNotificationClient;

        // Lists and defaults are filled before the notification handlers are attached, so the
        // properties hold values as soon as construction ends.
        RefreshAudioSources();

        // Default-device changes refresh only the cached default, while device state changes
        // refresh only the cached list.
        _audioNotificationClient.DefaultInputDeviceChanged += (_, _) => RefreshInputAudioDefaultSource();
        _audioNotificationClient.DefaultOutputDeviceChanged += (_, _) => RefreshOutputAudioDefaultSource();
        _audioNotificationClient.InputDeviceStateChanged += (_, _) => RefreshInputAudioSourcesList();
        _audioNotificationClient.OutputDeviceStateChanged += (_, _) => RefreshOutputAudioSourcesList();
    }

    /// <summary>
    /// Returns a copy, so callers cannot change the cached list.
    /// </summary>
    public MMDeviceDto[] AudioOutputSources => _audioOutputSources.ToArray();
    public MMDeviceDto[] AudioInputSources => _audioInputSources.ToArray();
    public MMDeviceDto? DefaultAudioOutput
    {
        get => _defaultAudioOutput;
        [param: DisallowNull]
        set
        {
            // Only changes the Windows default for the console and multimedia roles.
            // _defaultAudioOutput is not assigned here; it changes when
            // RefreshOutputAudioDefaultSource runs, for example after the
            // DefaultOutputDeviceChanged notification. Single throws if no active playback device
            // has the value's ID.
            _context.Invoke(() =>
            {
                var playbackDevices = AudioController.GetActivePlaybackDevices();
                var playbackDeviceForValue = playbackDevices.Single(playbackDevice => playbackDevice.Id == Guard.IsNotNullInContext(value, nameof(value)).ID);
                playbackDeviceForValue.SetAsDefault(AudioEndPointControllerWrapper.Role.Console | AudioEndPointControllerWrapper.Role.Multimedia);
            });
        }
    }
    public MMDeviceDto? DefaultAudioInput
    {
        get => _defaultAudioInput;
        [param: DisallowNull]
        set
        {
            // Works like the DefaultAudioOutput setter, but for recording devices.
            _context.Invoke(() =>
            {
                var recordingDevices = AudioController.GetActiveRecordingDevices();
                var recordingDeviceForValue = recordingDevices.Single(recordingDevice => recordingDevice.Id == Guard.IsNotNullInContext(value, nameof(value)).ID);
                recordingDeviceForValue.SetAsDefault(AudioEndPointControllerWrapper.Role.Console | AudioEndPointControllerWrapper.Role.Multimedia);
            });
        }
    }
    public double? SelectedAudioOutputVolume
    {
        // Scalar volume from 0.0 to 1.0, or null when there is no output device.
        get => _context.Invoke(() => GetDefaultOutputDevice()?.AudioEndpointVolume.MasterVolumeLevelScalar);
        set
        {
            // The device is resolved before Invoke, so a missing device fails here. The double is
            // narrowed to float, so 0.5 is stored as 0.5f.
            var defaultOutputDevice = Guard.IsNotNullInContext(GetDefaultOutputDevice(), "GetDefaultOutputDevice()");
            _context.Invoke(() => defaultOutputDevice.AudioEndpointVolume.MasterVolumeLevelScalar = (float)Guard.IsNotNullInContext(value, nameof(value)));
        }
    }

    public double? SelectedAudioInputVolume
    {
        // Same scale as the output volume, and null when there is no input device.
        get => _context.Invoke(() => GetDefaultInputDevice()?.AudioEndpointVolume.MasterVolumeLevelScalar);
        set
        {
            var defaultInputDevice = Guard.IsNotNullInContext(GetDefaultInputDevice(), "GetDefaultInputDevice()");
            _context.Invoke(() => defaultInputDevice.AudioEndpointVolume.MasterVolumeLevelScalar = (float)Guard.IsNotNullInContext(value, nameof(value)));
        }
    }
    public bool? IsSelectedAudioInputMuted
    {
        // Null when there is no input device.
        get => _context.Invoke(() => GetDefaultInputDevice()?.AudioEndpointVolume.Mute);
        set
        {
            var defaultInputDevice = Guard.IsNotNullInContext(GetDefaultInputDevice(), "GetDefaultInputDevice()");
            _context.Invoke(() => defaultInputDevice.AudioEndpointVolume.Mute = Guard.IsNotNullInContext(value, nameof(value)));
        }
    }

    public void RefreshAudioSources()
    {
        RefreshOutputAudioSources();
        RefreshInputAudioSources();
    }

    public void RefreshOutputAudioSources()
    {
        // The list is refreshed first because the default lookup uses Single over the cached list
        // and throws if the default device is not in it.
        RefreshOutputAudioSourcesList();
        RefreshOutputAudioDefaultSource();
    }


    public void RefreshInputAudioSources()
    {
        RefreshInputAudioSourcesList();
        RefreshInputAudioDefaultSource();
    }

    public async Task PlaySoundAsync(IProgress<int> progress, CancellationToken cancellationToken)
    {
        // The whole file is copied into memory; PlaySoundInternalAsync rewinds the stream before
        // reading it.
        var soundStream = new MemoryStream(_soundStreamCapacity);
        soundStream.Seek(0, SeekOrigin.Begin);

        // A missing sample file throws instead of returning silently.
        if (!File.Exists(_testOutputSampleWaveFile))
        {
            throw new FileNotFoundException($"Could not find file: {_testOutputSampleWaveFile}");
        }

        using (var file = new FileStream(_testOutputSampleWaveFile, FileMode.Open, FileAccess.Read))
        {
            var bytes = new byte[file.Length];
            await file.ReadAsync(bytes.AsMemory(0, (int)file.Length), cancellationToken);
            await soundStream.WriteAsync(bytes.AsMemory(0, (int)file.Length), cancellationToken);
        }

        await PlaySoundInternalAsync(soundStream, progress, cancellationToken);
    }

    public async Task RecordSoundAsync(IProgress<int> progress, CancellationToken cancellationToken)
    {
        // With no capture device there is nothing to record, and the stream and writer keep their
        // earlier values.
        if (GetDefaultInputDevice() == null)
        {
            return;
        }

        using var capture = new WasapiCapture(GetDefaultInputDevice())
        {
            ShareMode = AudioClientShareMode.Shared
        };
        // Keeps the device's sample rate and channel count but switches the samples to 32-bit IEEE
        // float; the WAV header written below uses this format.
        capture.WaveFormat = WaveFormat.CreateIeeeFloatWaveFormat(capture.WaveFormat.SampleRate, capture.WaveFormat.Channels);
        _recordAndPlaySoundStream = new MemoryStream(_soundStreamCapacity);
        _recordAndPlaySoundStream.Seek(0, SeekOrigin.Begin);
        // A new stream and writer replace any earlier recording.
        _recordAndPlayWriter = new WaveFileWriter(_recordAndPlaySoundStream, capture.WaveFormat);

        capture.StartRecording();
        // Each captured buffer is appended to the writer by CaptureOnDataAvailable.
        capture.DataAvailable += CaptureOnDataAvailable;

        // The loop counts 100 ms steps rather than measuring wall-clock time, so 5000 ms gives 50
        // steps.
        _recordingSoundDurationMilliseconds = 5000;
        var elapsedSoundRecordingMilliseconds = 0;
        while (elapsedSoundRecordingMilliseconds < _recordingSoundDurationMilliseconds)
        {
            // On cancellation, capture stops and the recorded length is set to the elapsed time
            // before OperationCanceledException is thrown.
            if (cancellationToken.IsCancellationRequested)
            {
                capture.StopRecording();
                _recordingSoundDurationMilliseconds = elapsedSoundRecordingMilliseconds;
                cancellationToken.ThrowIfCancellationRequested();
            }

            // Reports the percentage done, so 2500 of 5000 ms reports 50; the last report in the
            // loop is 98, at 4900 ms.
            progress.Report((int)(((double)elapsedSoundRecordingMilliseconds / _recordingSoundDurationMilliseconds!.Value) * 100));
            await Task.Delay(100);
            elapsedSoundRecordingMilliseconds += 100;
        }

        capture.StopRecording();
    }

    public async Task PlayRecordedSoundAsync(IProgress<int> progress, CancellationToken cancellationToken)
    {
        // Both are set only by RecordSoundAsync, so a recording must have started first.
        Guard.IsNotNullInContext(_recordAndPlayWriter, nameof(_recordAndPlayWriter));
        Guard.IsNotNullInContext(_recordAndPlaySoundStream, nameof(_recordAndPlaySoundStream));

        // Flush writes out buffered data and updates the WAV header lengths so the reader sees the
        // whole recording; it is skipped when the writer or stream can no longer be written.
        if (_recordAndPlayWriter.CanWrite && _recordAndPlaySoundStream.CanWrite)
        {
            _recordAndPlayWriter.Flush();
        }
        _recordAndPlaySoundStream.Seek(0, SeekOrigin.Begin);

        await PlaySoundInternalAsync(_recordAndPlaySoundStream, progress, cancellationToken);
    }

    private void RefreshAudioSourcesList()
    {
        RefreshOutputAudioSourcesList();
        RefreshInputAudioSourcesList();
    }
    private void RefreshAudioSourcesDefaults()
    {
        RefreshOutputAudioDefaultSource();
        RefreshInputAudioDefaultSource();
    }

    private void RefreshInputAudioSourcesList()
    {
        // Reconciles the cached list with the active capture endpoints by ID, keeping existing
        // entries so references to them stay the same objects.
        var inputDevices = GetAudioDevices(DataFlow.Capture);

        var inputDevicesToRemove = new List<MMDeviceDto>();
        foreach (var device in _audioInputSources)
        {
            if (!inputDevices.Any(actual => actual.ID == device.ID))
            {
                inputDevicesToRemove.Add(device);
            }
        }

        // Removing the cached default clears it and raises the default-changed event.
        foreach (var device in inputDevicesToRemove)
        {
            _audioInputSources.Remove(device);
            if (device == _defaultAudioInput)
            {
                _defaultAudioInput = null;
                RaiseDefaultAudioInputSourceChanged();
            }
        }

        foreach (var device in inputDevices)
        {
            if (!_audioInputSources.Any(x => x.ID == device.ID))
            {
                _audioInputSources.Add(device);
            }
        }

        // Raised on every refresh, even when nothing was added or removed.
        RaiseAudioInputSourcesChanged();
    }

    private void RefreshOutputAudioSourcesList()
    {
        // Same reconciliation as the input list, but for render endpoints.
        var outputDevices = GetAudioDevices(DataFlow.Render);

        var outputDevicesToRemove = new List<MMDeviceDto>();
        foreach (var device in _audioOutputSources)
        {
            if(!outputDevices.Any(actual => actual.ID == device.ID))
            {
                outputDevicesToRemove.Add(device);
            }
        }
        foreach (var device in outputDevicesToRemove)
        {
            _audioOutputSources.Remove(device);
            if(device == _defaultAudioOutput)
            {
                _defaultAudioOutput = null;
                RaiseDefaultAudioOutputSourceChanged();
            }
        }

        foreach (var device in outputDevices)
        {
            if (!_audioOutputSources.Any(x => x.ID == device.ID))
            {
                _audioOutputSources.Add(device);
            }
        }

        RaiseAudioOutputSourcesChanged();
    }

    private IEnumerable<MMDeviceDto> GetAudioDevices(DataFlow dataFlow)
    {
        return _context.Invoke(() =>
        {
            using var enumerator = new MMDeviceEnumerator();
            // ToArray builds the DTOs before the using declaration disposes the enumerator.
            return enumerator.EnumerateAudioEndPoints(dataFlow, DeviceState.Active).Select(d => d.ToMMDeviceDto()).ToArray();
        });
    }

    private void RefreshInputAudioDefaultSource()
    {
        _context.Invoke(() =>
        {
            var defaultInputDevice = GetDefaultInputDevice();
            if (defaultInputDevice != null)
            {
                // Single throws if the default's ID is missing from the cached input list or
                // appears there twice.
                _defaultAudioInput = _audioInputSources.Single(d => d.ID == defaultInputDevice.ID);

                // The handler is detached from the previous default before the field is replaced,
                // so the old device stops raising volume events here.
                RemoveDefaultAudioInputOnVolumeNotificationHandler();

                _internalDefaultAudioInputForEventHandling = defaultInputDevice;
                AddDefaultAudioInputOnVolumeNotificationHandler();
            }
            else
            {
                _defaultAudioInput = null;

                RemoveDefaultAudioInputOnVolumeNotificationHandler();

                _internalDefaultAudioInputForEventHandling = null;
            }
        });

        // Events are raised after Invoke returns, so handlers read the updated default.
        RaiseDefaultAudioInputSourceChanged();
        RaiseDefaultAudioInputVolumeOrMuteChanged();
        RaiseDefaultAudioInputSourceMuteChanged();
    }

    private void RefreshOutputAudioDefaultSource()
    {
        _context.Invoke(() =>
        {
            var defaultOutputDevice = GetDefaultOutputDevice();
            if (defaultOutputDevice != null)
            {
                // Single throws if the default's ID is missing from the cached output list or
                // appears there twice.
                _defaultAudioOutput = _audioOutputSources.Single(d => d.ID == defaultOutputDevice.ID);

                RemoveDefaultAudioOutputOnVolumeNotificationHandler();

                _internalDefaultAudioOutputForEventHandling = defaultOutputDevice;
                AddDefaultAudioOutputOnVolumeNotificationHandler();
            }
            else
            {
                _defaultAudioOutput = null;

                RemoveDefaultAudioOutputOnVolumeNotificationHandler();

                _internalDefaultAudioOutputForEventHandling = null;
            }
        });

        RaiseDefaultAudioOutputSourceChanged();
        RaiseDefaultAudioOutputVolumeChanged();
    }

    private async Task PlaySoundInternalAsync(MemoryStream stream, IProgress<int> progress, CancellationToken cancellationToken)
    {
        // With no output device, the call returns without playing or reporting progress.
        if (GetDefaultOutputDevice() == null)
        {
            return;
        }

        stream.Seek(0, SeekOrigin.Begin);
        // The format is read from the stream's WAV header; a stream without a valid header throws
        // here.
        // The reader leaves the stream open, so a recording can be played again.
        using var reader = new WaveFileReader(stream);
        // WaveOutEvent plays on the system default output, not on the device checked above.
        using var waveOut = new WaveOutEvent();
        waveOut.Init(reader);
        waveOut.Play();

        while (waveOut.PlaybackState == PlaybackState.Playing)
        {
            await Task.Delay(100);
            // Polls every 100 ms and reports the reader position as a percentage of the data
            // length, so 500000 of 1000000 bytes reports 50.
            progress.Report((int)((reader.Position / (double)reader.Length) * 100));
            if (cancellationToken.IsCancellationRequested)
            {
                // Playback is stopped before the exception is thrown; the using declarations
                // dispose the reader and player as the exception leaves the method.
                waveOut.Stop();
                cancellationToken.ThrowIfCancellationRequested();
            }
        }
    }

    private void CaptureOnDataAvailable(object? sender, WaveInEventArgs e)
    {
        // Writes only BytesRecorded bytes, because the buffer can be larger than the data
        // captured.
        Guard.IsNotNullInContext(_recordAndPlayWriter, nameof(_recordAndPlayWriter)).Write(e.Buffer, 0, e.BytesRecorded);
    }

    private void DefaultAudioOutput_AudioEndpointVolume_OnVolumeNotification(AudioVolumeNotificationData data) => RaiseDefaultAudioOutputVolumeChanged();
    /// <summary>
    /// Input volume notifications raise both the volume and the mute events, since one notification
    /// carries both values.
    /// </summary>
    private void DefaultAudioInput_AudioEndpointVolume_OnVolumeNotification(AudioVolumeNotificationData data) => RaiseDefaultAudioInputVolumeOrMuteChanged();

    private void RaiseDefaultAudioOutputVolumeChanged()
    {
        DefaultAudioOutputVolumeChanged?.Invoke(this, EventArgs.Empty);
    }
    private void RaiseDefaultAudioInputVolumeOrMuteChanged()
    {
        DefaultAudioInputVolumeChanged?.Invoke(this, EventArgs.Empty);
        DefaultAudioInputSourceMuteChanged?.Invoke(this, EventArgs.Empty);
    }

    private void RaiseDefaultAudioOutputSourceChanged()
    {
        DefaultAudioOutputSourceChanged?.Invoke(this, EventArgs.Empty);
    }
    private void RaiseDefaultAudioInputSourceChanged()
    {
        DefaultAudioInputSourceChanged?.Invoke(this, EventArgs.Empty);
    }

    private void RaiseDefaultAudioInputSourceMuteChanged()
    {
        DefaultAudioInputSourceMuteChanged?.Invoke(this, EventArgs.Empty);
    }

    private void RaiseAudioOutputSourcesChanged()
    {
        AudioOutputSourcesChanged?.Invoke(this, EventArgs.Empty);
    }
    private void RaiseAudioInputSourcesChanged()
    {
        AudioInputSourcesChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// The null check makes adding or removing the handler do nothing when no default device is
    /// held.
    /// </summary>
    private void AddDefaultAudioOutputOnVolumeNotificationHandler()
    {
        _context.Invoke(() =>
        {
            if (_internalDefaultAudioOutputForEventHandling != null)
            {
                _internalDefaultAudioOutputForEventHandling.AudioEndpointVolume.OnVolumeNotification += DefaultAudioOutput_AudioEndpointVolume_OnVolumeNotification;
            }
        });
    }

    private void RemoveDefaultAudioOutputOnVolumeNotificationHandler()
    {
        _context.Invoke(() =>
        {
            if (_internalDefaultAudioOutputForEventHandling != null)
            {
                _internalDefaultAudioOutputForEventHandling.AudioEndpointVolume.OnVolumeNotification -= DefaultAudioOutput_AudioEndpointVolume_OnVolumeNotification;
            }
        });
    }

    private void AddDefaultAudioInputOnVolumeNotificationHandler()
    {
        _context.Invoke(() =>
        {
            if (_internalDefaultAudioInputForEventHandling != null)
            {
                _internalDefaultAudioInputForEventHandling.AudioEndpointVolume.OnVolumeNotification += DefaultAudioInput_AudioEndpointVolume_OnVolumeNotification;
            }
        });
    }

    private void RemoveDefaultAudioInputOnVolumeNotificationHandler()
    {
        _context.Invoke(() =>
        {
            if (_internalDefaultAudioInputForEventHandling != null)
            {
                _internalDefaultAudioInputForEventHandling.AudioEndpointVolume.OnVolumeNotification -= DefaultAudioInput_AudioEndpointVolume_OnVolumeNotification;
            }
        });
    }

    private MMDevice? GetDefaultOutputDevice()
    {
        return _context.Invoke(() =>
        {
            var mediaDevice = new MMDeviceEnumerator();
            // Prefers the console-role default render endpoint, falls back to the first active
            // one, and returns null when there is none.
            if (mediaDevice.HasDefaultAudioEndpoint(DataFlow.Render, Role.Console))
            {
                return mediaDevice.GetDefaultAudioEndpoint(DataFlow.Render, Role.Console);
            }

            return mediaDevice.EnumerateAudioEndPoints(DataFlow.Render, DeviceState.Active).FirstOrDefault();
        });
    }
    /// <summary>
    /// Uses the same fallback order as GetDefaultOutputDevice, but for capture endpoints.
    /// </summary>
    private MMDevice? GetDefaultInputDevice()
    {
        return _context.Invoke(() =>
        {
            var mediaDevice = new MMDeviceEnumerator();
            if (mediaDevice.HasDefaultAudioEndpoint(DataFlow.Capture, Role.Console))
            {
                return mediaDevice.GetDefaultAudioEndpoint(DataFlow.Capture, Role.Console);
            }

            return mediaDevice.EnumerateAudioEndPoints(DataFlow.Capture, DeviceState.Active).FirstOrDefault();
        });
    }
}
