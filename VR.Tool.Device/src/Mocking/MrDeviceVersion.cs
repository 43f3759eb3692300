/*
 * Mutable four-part version, Major.Minor.Bugfix.Build, copied field by field into module info.
 */
namespace VR.Tool.Device.Mocking;

public sealed class MrDeviceVersion
{
    public int Major { get; set; }
    public int Minor { get; set; }
    public int Bugfix { get; set; }
    public int Build { get; set; }

    public MrDeviceVersion() { }
}
