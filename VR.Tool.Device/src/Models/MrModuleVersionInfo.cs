/*
 * Serial number, hardware id, and firmware and bootloader versions; all four must be set when the
 * object is created.
 */
namespace VR.Tool.Device.Models;

public sealed class MrModuleVersionInfo
{
    public required string SerialNumber { get; set; }

    public required string HardwareId { get; set; }

    public required Version FirmwareVersion { get; set; }

    public required Version BootloaderVersion { get; set; }
}
