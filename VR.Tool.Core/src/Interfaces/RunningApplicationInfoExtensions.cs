using VR.Tool.Core.Models;

namespace VR.Tool.Core.Interfaces;

/// <summary>
/// Reads the runtime's state from the process that the runtime reports as running on it.
/// </summary>
public static class RunningApplicationInfoExtensions
{
    /// <summary>
    /// The runtime runs when it reports a process with its executable.
    /// </summary>
    public static bool IsRuntimeRunning(this RunningApplicationInfo? runningApplicationInfo) =>
        runningApplicationInfo?.Pid > 0 && !string.IsNullOrEmpty(runningApplicationInfo.Executable);

    /// <summary>
    /// A reported process without its executable means the runtime cannot tell what runs on it; no
    /// report at all is not a fault.
    /// </summary>
    public static bool IsRuntimeNotRunningCorrectly(this RunningApplicationInfo? runningApplicationInfo) =>
        runningApplicationInfo?.Pid > 0 && string.IsNullOrEmpty(runningApplicationInfo.Executable);
}
