namespace VR.Tool.Device.Services;

/// <summary>
/// The four version parts of an MR camera firmware image.
/// </summary>
public class MrFirmwareHeader
{
    public int Major { get; init; }

    public int Minor { get; init; }

    public int Bugfix { get; init; }

    public int BuildNumber { get; init; }
}
