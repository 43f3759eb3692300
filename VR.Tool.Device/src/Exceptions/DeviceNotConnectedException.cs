/*
 * Exception for a device that is not connected, offering the three usual Exception constructors.
 */
namespace VR.Tool.Device.Exceptions;

public class DeviceNotConnectedException : Exception
{
    public DeviceNotConnectedException() : base()
    {
    }

    public DeviceNotConnectedException(string message) : base(message)
    {
    }

    public DeviceNotConnectedException(string message, Exception inner) : base(message, inner)
    {
    }
}
