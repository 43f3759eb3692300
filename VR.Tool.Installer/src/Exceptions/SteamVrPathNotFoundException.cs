/*
 * Declares an exception for a missing SteamVR path whose only constructor takes a message and an
 * inner exception.
 */
using System;

namespace VR.Tool.Installer.Exceptions
{
    public class SteamVrPathNotFoundException : Exception
    {
        public SteamVrPathNotFoundException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
