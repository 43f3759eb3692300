/*
 * Pairs a device's DeviceDesc with its IHmdDevice communication interface.
 */
using SelmeVik.DevCom;

namespace VR.Tool.Device.Interfaces
{
    public interface IDeviceHandler
    {
        DeviceDesc DeviceDescription { get; }
        IHmdDevice DeviceInterface { get; }
    }
}
