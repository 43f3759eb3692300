/*
 * Immutable description of a USB controller: its full name, its short name with version, and a
 * Version object, all set in the constructor.
 */
namespace VR.Tool.Core.Models;

public class UsbController
{
    public UsbController(string fullName, string shortNameWithVersion, Version version)
    {
        FullName = fullName;
        ShortNameWithVersion = shortNameWithVersion;
        Version = version;
    }

    public string FullName { get; }
    public string ShortNameWithVersion { get; }
    public Version Version { get; }
}
