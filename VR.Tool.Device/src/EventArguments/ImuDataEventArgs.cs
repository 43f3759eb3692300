/*
 * Event arguments carrying one ImuData sample, replaceable only inside the class.
 */
using VR.Tool.Device.Models;

namespace VR.Tool.Device.EventArguments
{
    public class ImuDataEventArgs : EventArgs
    {
        public ImuDataEventArgs(ImuData imuData)
        {
            ImuData = imuData;
        }

        public ImuData ImuData { get; private set; }
    }
}
