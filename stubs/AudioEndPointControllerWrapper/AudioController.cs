// Stands in for AudioEndPointControllerWrapper (AudioController, AudioDeviceWrapper, Role), a wrapper over the
// Windows audio endpoints that is not served: it lists the active endpoints through NAudio and makes one the
// default through the Windows audio policy configuration object.
using System.Runtime.InteropServices;
using NAudio.CoreAudioApi;

namespace AudioEndPointControllerWrapper;

[Flags]
public enum Role
{
    Console = 1,
    Multimedia = 2
}

public class AudioDeviceWrapper
{
    internal AudioDeviceWrapper(string id)
    {
        Id = id;
    }

    public string Id { get; }

    /// <summary>Makes this endpoint the default of its kind for each of the roles.</summary>
    public void SetAsDefault(Role role)
    {
        var policyConfig = (IPolicyConfig)new PolicyConfig();
        try
        {
            if (role.HasFlag(Role.Console))
                Marshal.ThrowExceptionForHR(policyConfig.SetDefaultEndpoint(Id, NAudio.CoreAudioApi.Role.Console));
            if (role.HasFlag(Role.Multimedia))
                Marshal.ThrowExceptionForHR(policyConfig.SetDefaultEndpoint(Id, NAudio.CoreAudioApi.Role.Multimedia));
        }
        finally
        {
            Marshal.ReleaseComObject(policyConfig);
        }
    }
}

public static class AudioController
{
    public static IReadOnlyList<AudioDeviceWrapper> GetActivePlaybackDevices() => GetActiveDevices(DataFlow.Render);

    public static IReadOnlyList<AudioDeviceWrapper> GetActiveRecordingDevices() => GetActiveDevices(DataFlow.Capture);

    private static AudioDeviceWrapper[] GetActiveDevices(DataFlow dataFlow)
    {
        using var enumerator = new MMDeviceEnumerator();
        return enumerator.EnumerateAudioEndPoints(dataFlow, DeviceState.Active).Select(device => new AudioDeviceWrapper(device.ID)).ToArray();
    }
}

/// <summary>The Windows audio policy configuration object (CLSID_PolicyConfigClient).</summary>
[ComImport, Guid("870af99c-171d-4f9e-af0d-e63df40c2bc9")]
internal class PolicyConfig
{
}

[ComImport, Guid("f8679f50-850a-41cf-9c72-430f290290c8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IPolicyConfig
{
    // The ten methods before SetDefaultEndpoint hold their places in the interface; none is called.
    void GetMixFormat();
    void GetDeviceFormat();
    void ResetDeviceFormat();
    void SetDeviceFormat();
    void GetProcessingPeriod();
    void SetProcessingPeriod();
    void GetShareMode();
    void SetShareMode();
    void GetPropertyValue();
    void SetPropertyValue();

    [PreserveSig]
    int SetDefaultEndpoint([MarshalAs(UnmanagedType.LPWStr)] string deviceId, NAudio.CoreAudioApi.Role role);
}
