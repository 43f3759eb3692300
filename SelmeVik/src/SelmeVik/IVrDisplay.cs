/*
 * Declares switching direct mode on or off and reading the display's connection state.
 */
using System.Runtime.InteropServices;
using Elletor.Rr;
using Elletor.Rr.Client;

namespace SelmeVik
{
    public enum VrDisplayState : int
    {
        /// <summary>
        /// NotDetected is 0, so default(VrDisplayState) reads as not detected.
        /// </summary>
        NotDetected = 0,
        ConnectedExtended = 1,
        ConnectedDirect = 2,
        ConnectedDirectInUse = 3,
        UnknownConfig = 4,
    }

    public interface IVrDisplay
    {
        void SetDirectModeEnabled([MarshalAs(UnmanagedType.U1)] bool enable);


        VrDisplayState DisplayConnected();
    }
}
