/*
 * Settings for a camera tool run: optional Vid, Pid, device number and DeviceType, console and
 * stream flags, and a string timing mode, with Start and Stop to control the run.
 */
using VR.Tool.Core.Executors.Enums;

namespace VR.Tool.Core.Executors;

public interface IOV580ToolExecutor
{
    public int? Vid { get; set; }
    public int? Pid { get; set; }
    public int? Device { get; set; }
    public DeviceType? DeviceType { get; set; }
    public bool HideConsole { get; set; }
    public bool OpenStream { get; set; }
    public string TimingMode { get; set; }
    public void Start();
    public void Stop();
}
