/*
 * Exception for firmware files judged corrupted; it takes only a message.
 */
namespace VR.Tool.Device.Exceptions
{
    public class CorruptedFirmwareFileException : Exception
    {
        public CorruptedFirmwareFileException(string message)
            : base(message)
        {
        }
    }
}
