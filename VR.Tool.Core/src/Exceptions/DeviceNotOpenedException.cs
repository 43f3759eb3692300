/*
 * Exception type with the three standard constructors: no message, a message, or a message with an
 * inner exception.
 */
namespace VR.Tool.Core.Exceptions;

public class DeviceNotOpenedException : Exception
{
    public DeviceNotOpenedException() { }

    public DeviceNotOpenedException(string? message) : base(message) { }

    public DeviceNotOpenedException(string? message, Exception? innerException) : base(message, innerException) { }
}
