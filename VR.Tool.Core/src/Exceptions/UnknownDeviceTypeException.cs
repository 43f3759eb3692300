/*
 * Exception that records the hardware and product identifiers of the device that could not be
 * matched to a known type, alongside an optional message.
 */
namespace VR.Tool.Core.Exceptions;

public class UnknownDeviceTypeException : Exception
{
    public UnknownDeviceTypeException(string? hardwareId, string? productId)
    {
        this.HardwareId = hardwareId;
        this.ProductId = productId;
    }

    public UnknownDeviceTypeException(string? message, string? hardwareId, string? productId) : base(message)
    {
        this.HardwareId = hardwareId;
        this.ProductId = productId;
    }
    /// <summary>
    /// This overload leaves HardwareId and ProductId null.
    /// </summary>
    public UnknownDeviceTypeException(string? message, Exception inner) : base(message, inner) {}

    public string? HardwareId { get; }
    public string? ProductId { get; }
}
