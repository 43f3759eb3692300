/*
 * Exception wrapping an inner error; SteamVRInstaller raises it when the Steam registry lookup
 * fails.
 */
namespace VR.Tool.Installer.Exceptions;

public class SteamNotFoundException : Exception
{
    public SteamNotFoundException(string message, Exception inner) : base(message, inner)
    {
       
    }
}
