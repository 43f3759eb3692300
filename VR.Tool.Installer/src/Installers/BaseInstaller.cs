/*
 * Runs the external Installer.exe with command-line switches and turns its outcome into an
 * InstallationStatus. RunRenbeDexInternal starts the process, elevated or not, and meanwhile reads
 * a message through the IClient on a background task. ProcessRenbeDexData splits that message into
 * a RESULT code and a version, and the process exit code is used when no code arrives. RunRenbeDex
 * adds one elevated retry on ShutdownSteam, and subclasses supply component-specific switches
 * through RunInstaller, QueryStatus and Uninstall, which Update and the Async wrappers build on.
 */
using System.Diagnostics;
using Microsoft.Extensions.Logging;
using Selvelix.Common.Helpers;
using VR.Tool.Installer.Enums;
using VR.Tool.Installer.Interfaces;
using VR.Tool.Installer.Models;
using DrariVia;
using File = System.IO.File;

namespace VR.Tool.Installer.Installers;

public abstract class BaseInstaller
{
    private readonly IClient _client;
    private readonly ILogger<BaseInstaller> _logger;

    /// <summary>
    /// Prefixes that mark a version segment in the result message; the text left after removing the
    /// matching prefix becomes the reported version.
    /// </summary>
    private string[] _versionKeys = new[] { "VER-OPENVR:", "VER-OPENXR:", "VER-RUNTIME:", "VER-SERVICE:" };

    public static string RenbeDexPath { get; } = PathHelper.CreateAbsolutePathInExecutableDirectory(Path.Combine("Installer", "Installer.exe"));


    protected BaseInstaller(IClient client, ILogger<BaseInstaller> logger)
    {
        _client = client;
        _logger = logger;
    }

    public InstallationStatus RunRenbeDexInternal(string arguments = "", bool asAdmin = false)
    {
        // Unless the caller already set it, the status-messages switch is appended: 1 for a normal
        // run and 0 for an elevated one. For example, "/select sdk /check-install true " becomes
        // "/select sdk /check-install true  /status-messages 1".
        if (!arguments.Contains("/status-messages"))
        {
            arguments += " /status-messages " + (!asAdmin ? 1 : 0);
        }

        var process = new Process();
        process.StartInfo.CreateNoWindow = true;

        if (!File.Exists(RenbeDexPath))
        {
            throw new FileNotFoundException("Installer.exe not found.", RenbeDexPath);
        }

        process.StartInfo.FileName = RenbeDexPath;
        process.StartInfo.Arguments = arguments;
        // Output redirection needs UseShellExecute off, while the runas verb for elevation needs
        // it on, so an elevated run can't capture output.
        if (!asAdmin)
        {
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
        }
        else
        {
            process.StartInfo.Verb = "runas";
            process.StartInfo.UseShellExecute = true;
            process.StartInfo.RedirectStandardOutput = false;
        }

        try
        {
            process.Start();
            if (!asAdmin)
            {
                process.BeginOutputReadLine();
            }
        }
        catch (Exception e)
        {
            // Any start failure, including a refused elevation prompt, is logged and reported as
            // InstallFailure without waiting.
            _logger.LogError(e, string.Empty);
            return new InstallationStatus(ElletorInstallationStatus.InstallFailure);
        }

        var finals = -1;

        string version = null;
        // The message is read on a thread-pool task bounded to 10 seconds; on timeout its Result
        // is never read and finals stays -1.
        var task = Task.Run(GetResultAndVersionFromRenbeDex);
        if (task.Wait(TimeSpan.FromSeconds(10)))
        {
            finals = task.Result.Item1;
            version = task.Result.Item2;
        }
        else
        {
            _logger.LogWarning("Timeout");
        }

        // This waits for the installer with no time limit, even after the message wait timed out.
        process.WaitForExit();

        // A value of -1 means no RESULT code was obtained (timeout, client error or no RESULT
        // segment), so the exit code decides the status.
        if (finals == -1)
        {
            finals = process.ExitCode;
        }

        process.Close();

        // The integer is cast straight to the enum, so codes that match no defined member pass
        // through as they are.
        return new InstallationStatus((ElletorInstallationStatus)finals, version);
    }

    public async Task<InstallationStatus> QueryStatusAsync()
    {
        return await Task.Run(QueryStatus);
    }

    public async Task<InstalledStatus> UninstallAsync()
    {
        return await Task.Run(Uninstall);
    }

    public virtual InstalledStatus Update()
    {
        // Success maps to InstalledStatus(true); any other status logs a warning and maps to
        // false, and the reported version is kept either way.
        var state = UpdateProgress();
        if (state.Status != ElletorInstallationStatus.Success)
        {
            _logger.LogWarning($"Expected {ElletorInstallationStatus.Success}, but recieved {state.Status}");
            return new InstalledStatus(false, state.Version);
        }

        return new InstalledStatus(true, state.Version);
    }

    public async Task<InstalledStatus> UpdateAsync()
    {
        return await Task.Run(Update);
    }

    public virtual InstallationStatus UpdateProgress()
    {
        return RunInstaller(arguments: "/install true ");
    }


    /// <summary>
    /// Starts the installer without waiting or reading a result, so Success here only means the
    /// process started.
    /// </summary>
    public ElletorInstallationStatus RunRenbeDexInternalNoWait(string arguments = "", bool asAdmin = false)
    {
        if (!arguments.Contains("/status-messages"))
        {
            arguments += " /status-messages " + (!asAdmin ? 1 : 0);
        }

        var process = new Process();
        process.StartInfo.CreateNoWindow = true;

        process.StartInfo.FileName = RenbeDexPath;
        process.StartInfo.Arguments = arguments;
        if (!asAdmin)
        {
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
        }
        else
        {
            process.StartInfo.Verb = "runas";
            process.StartInfo.UseShellExecute = true;
            process.StartInfo.RedirectStandardOutput = false;
        }

        try
        {
            process.Start();
            if (!asAdmin)
            {
                process.BeginOutputReadLine();
            }
        }
        catch
        {
            return ElletorInstallationStatus.InstallFailure;
        }

        return ElletorInstallationStatus.Success;
    }

    protected InstallationStatus RunRenbeDex(string arguments = "", bool asAdmin = false)
    {
        var result = RunRenbeDexInternal(arguments, asAdmin);
        // ShutdownSteam triggers one elevated rerun with the caller's original arguments, so the
        // status switch is appended afresh with 0.
        if (result.Status == ElletorInstallationStatus.ShutdownSteam)
        {
            result = RunRenbeDexInternal(arguments, true);
        }

        return result;
    }


    public abstract InstallationStatus RunInstaller(string arguments = "", bool asAdmin = false);
    public abstract InstallationStatus QueryStatus();
    public abstract InstalledStatus Uninstall();

    private (int, string) GetResultAndVersionFromRenbeDex()
    {
        try
        {
            _client.Connect("RenbeDex", 10_000, startCommunication: false);
            var data = _client.GetMessage(10);
            _client.StopCommunication();

            return ProcessRenbeDexData(data);
        }
        catch (Exception e)
        {
            // Any client or parse failure is logged and returned as (-1, null), which leaves the
            // exit code to decide.
            _logger.LogWarning(e, string.Empty);
            return (-1, null);
        }
    }

    private (int, string) ProcessRenbeDexData(string data)
    {
        string version = null;
        int result = -1;

        if (data != null)
        {
            // Segments are comma-separated, so "RESULT:3,VER-OPENXR:1.2" yields (3, "1.2"). A
            // non-numeric RESULT makes int.Parse throw, and when several version segments match,
            // the last one wins.
            var values = data.Split(',');
            foreach (var value in values)
            {
                if (value.Contains("RESULT:"))
                {
                    result = int.Parse(value.Replace("RESULT:", string.Empty));
                }

                foreach (string key in _versionKeys)
                {
                    if (value.Contains(key))
                    {
                        version = value.Replace(key, string.Empty);
                    }
                }
            }
        }


        return (result, version);
    }
}
