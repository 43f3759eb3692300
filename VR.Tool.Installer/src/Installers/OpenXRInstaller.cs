/*
 * Drives the installer for the OpenXR component through RunRenbeDex with a "/select openxr"
 * prefix, so runs get the elevated retry on ShutdownSteam. Uninstall and Enable translate the
 * returned status into the state the component is left in.
 */
using Microsoft.Extensions.Logging;
using VR.Tool.Installer.Enums;
using VR.Tool.Installer.Interfaces;
using VR.Tool.Installer.Models;
using DrariVia;

namespace VR.Tool.Installer.Installers;

public sealed class OpenXRInstaller : BaseInstaller, IOpenXRInstaller
{
    private readonly ILogger<OpenXRInstaller> _logger;

    public OpenXRInstaller(IClient client, ILogger<OpenXRInstaller> logger) : base(client, logger)
    {
        _logger = logger;
    }

    public override InstallationStatus QueryStatus()
    {
        // This uses /status-query, whereas the runtime and service installers query with
        // /check-install.
        return RunInstaller(arguments: "/status-query true ");
    }

    public override InstallationStatus RunInstaller(string arguments = "", bool asAdmin = false)
    {
        return RunRenbeDex(arguments: "/select openxr " + arguments, asAdmin: asAdmin);
    }

    /// <summary>
    /// Deletion runs elevated, and InstalledStatus is true when the delete did not report Success,
    /// so the component is treated as still installed.
    /// </summary>
    public override InstalledStatus Uninstall()
    {
        var state = RunInstaller(arguments: "/delete true ", asAdmin: true);

        if (state.Status != ElletorInstallationStatus.Success)
        {
            _logger.LogWarning($"OpenXR uninstallation error - expected {ElletorInstallationStatus.Success}, but recieved {state.Status}.");
            return new InstalledStatus(true, state.Version);
        }

        return new InstalledStatus(false, state.Version);
    }

    public override InstallationStatus UpdateProgress()
    {
        return RunInstaller(arguments: "/install true ");
    }

    public EnabledStatus Enable(bool value)
    {
        // bool.ToString gives "True" or "False", which is lowered to match the switch, producing
        // for example "/select openxr /enable false".
        var state = RunInstaller("/enable " + value.ToString().ToLower());

        // The returned flag is the resulting enabled state: on Success it equals value, and
        // otherwise the opposite is assumed, so a failed Enable(false) returns
        // EnabledStatus(true).
        if (value)
        {
            if (state.Status == ElletorInstallationStatus.Success)
            {
                return new EnabledStatus(true, state.Version);
            }

            _logger.LogWarning($"Expected state to be {ElletorInstallationStatus.Success} after enabling OpenXR driver, but the state is {state.Status}.");
            return new EnabledStatus(false, state.Version);
        }

        if (state.Status == ElletorInstallationStatus.Success)
        {
            return new EnabledStatus(false, state.Version);
        }

        _logger.LogWarning($"Expected state to be {ElletorInstallationStatus.Success} after enabling OpenXR driver, but the state is {state.Status}.");
        return new EnabledStatus(true, state.Version);
    }

    public async Task<EnabledStatus> EnableAsync(bool value)
    {
        return await Task.Run(() => Enable(value));
    }
}
