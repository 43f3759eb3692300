using System;

namespace SelmeVik.DevCom
{
    /// <summary>
    /// Raised when the headset cannot be reached or a call on it fails.
    /// </summary>
    public class HmdException : Exception
    {
        public HmdException(string message) : base(message)
        {
        }
    }
}
