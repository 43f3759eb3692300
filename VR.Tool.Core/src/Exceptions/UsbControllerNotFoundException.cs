/*
 * Exception type with the three standard constructors: no message, a message, or a message with an
 * inner exception.
 */
namespace VR.Tool.Core.Exceptions;

public class UsbControllerNotFoundException : Exception
{
    public UsbControllerNotFoundException() { }

    public UsbControllerNotFoundException(string? message) : base(message) { }

    public UsbControllerNotFoundException(string? message, Exception? inner) : base(message, inner) { }
}
