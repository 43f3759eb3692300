/*
 * Exception for a SteamVR driver folder that is missing, with or without an inner cause;
 * SteamVRInstaller raises both forms.
 */
namespace VR.Tool.Installer.Exceptions;

public class SteamVrPathNotExistException : Exception
{
    public SteamVrPathNotExistException(string message)
        : base(message)
    { }

    public SteamVrPathNotExistException(string message, Exception inner)
        : base(message, inner)
    { }
}
