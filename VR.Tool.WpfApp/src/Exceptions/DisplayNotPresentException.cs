namespace VR.Tool.WpfApp.Exceptions;

/// <summary>
/// No attached display has the given EDID serial number.
/// </summary>
public class DisplayNotPresentException : Exception
{
    public DisplayNotPresentException(long displaySerialNumber)
        : base($"No attached display has the serial number {displaySerialNumber}.")
    {
    }
}
