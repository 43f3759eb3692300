using VR.Tool.Device.Models;

namespace VR.Tool.Core.Models;

/// <summary>
/// A firmware build offered by the update server; Version stays null when no newer build exists.
/// </summary>
public class NewFirmwareInfo
{
    public int? FirmwareId { get; set; }
    public FirmwareVersion? Version { get; set; }
    public string? ReleaseNotes { get; set; }
}
