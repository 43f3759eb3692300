// Stands in for AudioEndPointControllerWrapper (AudioController, AudioDeviceWrapper, Role): the active audio
// endpoints of Windows and the choice of the default one. There are none unless they are added to
// AudioController.PlaybackDevices or RecordingDevices.
namespace AudioEndPointControllerWrapper;

[Flags]
public enum Role
{
    Console = 1,
    Multimedia = 2
}

public class AudioDeviceWrapper
{
    public AudioDeviceWrapper(string id)
    {
        Id = id;
    }

    public string Id { get; }

    public Role DefaultRoles { get; private set; }

    /// <summary>Makes this endpoint the default for the roles; the other endpoints of its kind lose them.</summary>
    public void SetAsDefault(Role role)
    {
        var devices = AudioController.PlaybackDevices.Contains(this) ? AudioController.PlaybackDevices : AudioController.RecordingDevices;
        foreach (var device in devices) device.DefaultRoles &= ~role;
        DefaultRoles |= role;
    }
}

public static class AudioController
{
    public static List<AudioDeviceWrapper> PlaybackDevices { get; } = new();

    public static List<AudioDeviceWrapper> RecordingDevices { get; } = new();

    public static IReadOnlyList<AudioDeviceWrapper> GetActivePlaybackDevices() => PlaybackDevices.ToArray();

    public static IReadOnlyList<AudioDeviceWrapper> GetActiveRecordingDevices() => RecordingDevices.ToArray();
}
