/*
 * Launches an external tool executable bundled in a subfolder beside the running program and stops
 * it on request. Callers set the option properties and then call Start, which builds command-line
 * switches from them in a fixed order: -open_stream, -device_type, -vid, -pid, -device,
 * -timing_mode, -hide_console. Only options that are set or true are emitted. Start keeps the
 * started process, and Stop kills it, disposes it and clears the reference, so the executor can be
 * started again.
 */
using System.Diagnostics;

using Selvelix.Common.Extensions;
using Selvelix.Common.Helpers;

using VR.Tool.Core.Executors.Enums;

namespace VR.Tool.Core.Executors;

internal class OV580ToolExecutor : IOV580ToolExecutor
{
    private static readonly string ExecutablePath = PathHelper.CreateAbsolutePathInExecutableDirectory(
        Path.Combine("OV580Tool", "OV580Tool.exe"));

    public bool OpenStream { get; set; }
    public DeviceType? DeviceType { get; set; }
    public int? Vid { get; set; }
    public int? Pid { get; set; }
    public int? Device { get; set; }
    public string? TimingMode { get; set; }
    public bool HideConsole { get; set; }
    private Process? Process { get; set; }

    public void Start()
    {
        var argumentList = new List<string>();

        if (OpenStream)
        {
            argumentList.Add("-open_stream");
        }

        if (DeviceType.HasValue)
        {
            argumentList.Add("-device_type");
            // The enum member's name is lowercased before it is passed, so a member named Foo
            // becomes foo.
            argumentList.Add(DeviceType.Value.ToString().ToLowerInvariant());
        }

        if (Vid.HasValue)
        {
            argumentList.Add("-vid");
            argumentList.Add(Vid.Value.ToStringInvariant());
        }

        if (Pid.HasValue)
        {
            argumentList.Add("-pid");
            argumentList.Add(Pid.Value.ToStringInvariant());
        }

        if (Device.HasValue)
        {
            argumentList.Add("-device");
            argumentList.Add(Device.Value.ToStringInvariant());
        }

        if (TimingMode is not null)
        {
            argumentList.Add("-timing_mode");
            argumentList.Add(TimingMode);
        }

        if (HideConsole)
        {
            argumentList.Add("-hide_console");
        }

        // ReSharper disable once UseObjectOrCollectionInitializer
        var startInfo = new ProcessStartInfo();

        startInfo.FileName = ExecutablePath;
        foreach (var arg in argumentList)
        {
            // Each ArgumentList entry reaches the tool as a separate argument, so values that
            // contain spaces stay whole.
            startInfo.ArgumentList.Add(arg);
        }

        Process = Process.Start(startInfo);
    }

    public void Stop()
    {
        // Stop does nothing when no process is held, for example before Start or after an earlier
        // Stop.
        if (Process is not null)
        {
            Process.Kill();
            Process.Dispose();
            Process = null;
        }
    }
}
