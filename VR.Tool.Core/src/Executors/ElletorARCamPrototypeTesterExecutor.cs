/*
 * Launches an external tester executable bundled in a subfolder beside the running program and
 * stops it on request. Callers set the option properties and then call Start, which turns them
 * into command-line switches and keeps the started process. Stop kills and disposes that process
 * and clears the reference, so a later Start begins from a clean state.
 */
using System.Diagnostics;

using Selvelix.Common.Extensions;
using Selvelix.Common.Helpers;

namespace VR.Tool.Core.Executors;

internal sealed class ElletorARCamPrototypeTesterExecutor : IElletorARCamPrototypeTesterExecutor
{
    private static readonly string ExecutablePath = PathHelper.CreateAbsolutePathInExecutableDirectory(
        Path.Combine("ARCamTester", "ELLETOR ARCam Prototype Tester.exe"));

    public bool OpenStreams { get; set; }
    public int? MasterDevice { get; set; }
    public int? SlaveDevice { get; set; }
    public string? TimingMode { get; set; }
    public bool HideConsole { get; set; }
    private Process? Process { get; set; }

    public void Start()
    {
        // Flags go in only when they are set. Valued options add the switch and its value as
        // separate entries, so a MasterDevice of 2 yields -master_device followed by 2.
        var argumentList = new List<string>();

        if (OpenStreams)
        {
            argumentList.Add("-open_streams");
        }

        if (MasterDevice.HasValue)
        {
            argumentList.Add("-master_device");
            argumentList.Add(MasterDevice.Value.ToStringInvariant());
        }

        if (SlaveDevice.HasValue)
        {
            argumentList.Add("-slave_device");
            argumentList.Add(SlaveDevice.Value.ToStringInvariant());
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
            // Each ArgumentList entry is passed as its own argument, so a timing mode containing
            // spaces needs no manual quoting.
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
