/*
 * Drives the installer for the service component by prefixing every run with "/select svc" and
 * calling RunRenbeDexInternal directly, so a ShutdownSteam status is returned without the elevated
 * retry.
 */
using VR.Tool.Installer.Interfaces;
using VR.Tool.Installer.Models;
using DrariVia;
using Microsoft.Extensions.Logging;

namespace VR.Tool.Installer.Installers;

public sealed class ELLETORServiceInstaller : BaseInstaller, IElletorServiceInstaller
{
    public ELLETORServiceInstaller(IClient client, ILogger<ELLETORServiceInstaller> logger) : base(client, logger)
    {
    }

    public override InstallationStatus QueryStatus()
    {
        return RunInstaller("/check-install true ");
    }
    public override InstallationStatus RunInstaller(string arguments = "", bool asAdmin = false)
    {
        return RunRenbeDexInternal(arguments: "/select svc " + arguments, asAdmin: asAdmin);
    }

    /// <summary>
    /// Uninstall throws NotSupportedException unconditionally.
    /// </summary>
    public override InstalledStatus Uninstall()
    {
        throw new NotSupportedException("Uninstalling the service is not supported.");
    }

    public override InstallationStatus UpdateProgress()
    {
        return RunInstaller("/install true ", true);
    }

    /// <summary>
    /// This hides the base Update rather than overriding it: calls through a BaseInstaller
    /// reference reach the base version, which still uses this elevated UpdateProgress.
    /// </summary>
    public new InstallationStatus Update()
    {
        return UpdateProgress();
    }

    public new async Task<InstallationStatus> UpdateAsync()
    {
        return await Task.Run(Update);
    }
}
