/*
 * Drives the installer for the runtime component with a "/select sdk" prefix through RunRenbeDex,
 * and can open its settings without waiting.
 */
using Microsoft.Extensions.Logging;
using VR.Tool.Installer.Enums;
using VR.Tool.Installer.Interfaces;
using VR.Tool.Installer.Models;
using DrariVia;

namespace VR.Tool.Installer.Installers;

public sealed class RuntimeInstaller : BaseInstaller, IRuntimeInstaller
{
    private ILogger<RuntimeInstaller> _logger;
    public RuntimeInstaller(IClient client, ILogger<RuntimeInstaller> logger) : base(client, logger)
    {
        _logger = logger;
    }

    public override InstallationStatus QueryStatus()
    {
        return RunInstaller("/check-install true ");
    }

    public override InstallationStatus RunInstaller(string arguments = "", bool asAdmin = false)
    {
        return RunRenbeDex(arguments: "/select sdk " + arguments, asAdmin: asAdmin);
    }

    /// <summary>
    /// Same mapping as the base Update, but the warning is logged under this class's logger
    /// category.
    /// </summary>
    public override InstalledStatus Update()
    {
       var state = UpdateProgress();
       if (state.Status != ElletorInstallationStatus.Success)
       {
           _logger.LogWarning($"Expected {ElletorInstallationStatus.Success}, but recieved {state.Status}");
           return new InstalledStatus(false, state.Version);
       }

       return new InstalledStatus(true, state.Version);

    }

    public void ShowRuntimeSettings()
    {
        // This passes its own status-messages value of 2, so none is appended; there is no /select
        // prefix, and the start result is discarded.
        RunRenbeDexInternalNoWait("/settings true /status-messages 2");
    }

    public override InstalledStatus Uninstall()
    {
        // Runs elevated; true in the returned InstalledStatus means the delete did not report
        // Success and the runtime stays installed.
        var state = RunInstaller(arguments: "/delete true ", asAdmin: true);
        if (state.Status != ElletorInstallationStatus.Success)
        {
            _logger.LogWarning($"Runtime uninstallation error - expected {ElletorInstallationStatus.Success}, but recieved {state.Status}");
            return new InstalledStatus(true, state.Version);
        }
        
        return new InstalledStatus(false, state.Version);
    }
}
