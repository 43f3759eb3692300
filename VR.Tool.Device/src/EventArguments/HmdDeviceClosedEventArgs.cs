/*
 * Event arguments pairing a closed IDummyHmdDevice with its serial number, both read-only after
 * construction.
 */
using VR.Tool.Device.Mocking;

namespace VR.Tool.Device.EventArguments;

public class HmdDeviceClosedEventArgs : EventArgs
{
    public HmdDeviceClosedEventArgs(IDummyHmdDevice hmdDevice, string serialNumber)
    {
        HmdDevice = hmdDevice;
        SerialNumber = serialNumber;
    }

    public IDummyHmdDevice HmdDevice { get; }
    public string SerialNumber { get; }
}
