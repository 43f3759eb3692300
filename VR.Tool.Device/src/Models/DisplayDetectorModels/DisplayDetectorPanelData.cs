/*
 * Immutable per-panel identity: a numeric serial, a manufacturer id string and whether tiled
 * configuration is enabled.
 */
namespace VR.Tool.Device.Models.DisplayDetectorModels;

public class DisplayDetectorPanelData(long serialNumber, string manufacturerId, bool tiledConfigEnabled)
{
    public long SerialNumber { get; } = serialNumber;
    public string ManufacturerId { get; } = manufacturerId;
    public bool TiledConfigEnabled { get; } = tiledConfigEnabled;
}
