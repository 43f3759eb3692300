/*
 * Contract for audio endpoints. It lists output and input devices, gets and sets the defaults,
 * volumes and input mute, and raises events when any of these change. It also runs play, record
 * and playback operations that report progress and can be cancelled.
 */
using System.Diagnostics.CodeAnalysis;
using VR.Tool.WpfApp.Models;

namespace VR.Tool.WpfApp.Services;

public interface ISoundDevicesProvider
{
	event EventHandler DefaultAudioOutputVolumeChanged;
	event EventHandler DefaultAudioInputVolumeChanged;

	event EventHandler DefaultAudioOutputSourceChanged;
	event EventHandler DefaultAudioInputSourceChanged;
	event EventHandler DefaultAudioInputSourceMuteChanged;

	event EventHandler AudioOutputSourcesChanged;
	event EventHandler AudioInputSourcesChanged;

	MMDeviceDto[] AudioOutputSources { get; }
	MMDeviceDto[] AudioInputSources { get; }

	/// <summary>
	/// The getters may return null, but DisallowNull on the setter parameters forbids assigning
	/// null.
	/// </summary>
	MMDeviceDto? DefaultAudioOutput { get; [param: DisallowNull] set; }
	MMDeviceDto? DefaultAudioInput { get; [param: DisallowNull] set; }

	double? SelectedAudioOutputVolume { get; set; }
	double? SelectedAudioInputVolume { get; set; }

	bool? IsSelectedAudioInputMuted { get; set; }

	public void RefreshAudioSources();

	public void RefreshOutputAudioSources();

	public void RefreshInputAudioSources();

	/// <summary>
	/// Progress is reported as an int; the CancellationToken stops playback.
	/// </summary>
	public Task PlaySoundAsync(IProgress<int> progress, CancellationToken cancellationToken);

	public Task RecordSoundAsync(IProgress<int> progress, CancellationToken cancellationToken);

	public Task PlayRecordedSoundAsync(IProgress<int> progress, CancellationToken cancellationToken);
}
