/*
 * Holds the available resolutions, empty by default, and an optional selected resolution string.
 */
namespace VR.Tool.Device.Models;

public class LcdResolution
{
    public ResolutionInfo[] Resolutions { get; set; } = Array.Empty<ResolutionInfo>();

    public string? SelectedResolution { get; set; }
}
