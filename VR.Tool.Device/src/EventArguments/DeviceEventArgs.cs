/*
 * Event arguments naming a device by serial number, fixed at construction.
 */
namespace VR.Tool.Device.EventArguments
{
    public class DeviceEventArgs : EventArgs
    {
        public DeviceEventArgs(string serialNumber)
        {
            SerialNumber = serialNumber;
        }

        public string SerialNumber { get; }
    }
}
