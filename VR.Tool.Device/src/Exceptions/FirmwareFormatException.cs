/*
 * Exception for firmware data in the wrong format; message-only constructor.
 */
namespace VR.Tool.Device.Exceptions
{
    public class FirmwareFormatException : Exception
    {
        public FirmwareFormatException(string message)
            : base(message)
        {
        }
    }
}
