/*
 * Mutable description of one module: device instance, hardware id, four-part firmware version,
 * port info and an old-firmware flag. Its string properties start null until they are set.
 */
namespace VR.Tool.Device.Models;

public sealed class MrModuleInfo
{
    public int DevInst { get; set; }

    public string HardwareId { get; set; } = null!;

    public int VersionMajor { get; set; }

    public int VersionMinor { get; set; }

    public int VersionBugfix { get; set; }

    public int VersionBuild { get; set; }

    public bool OldFirmwareAvailable { get; set; }

    public string PortInfo { get; set; } = null!;
}
