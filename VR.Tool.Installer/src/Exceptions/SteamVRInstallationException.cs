/*
 * Exception carrying the status of a failed installer run; SteamVRInstaller.Update throws it when
 * that status isn't Success.
 */
using VR.Tool.Installer.Enums;

namespace VR.Tool.Installer.Exceptions;

public class SteamVRInstallationException : Exception
{
    public SteamVRInstallationException(ElletorInstallationStatus? installationStatus)
    {
        InstallationStatus = installationStatus;
    }

    public ElletorInstallationStatus? InstallationStatus { get; }
}
