/*
 * A resolution's name with a human-readable description.
 */
namespace VR.Tool.Device.Models;

public class ResolutionInfo
{
    public string Name { get; set; }

    public string Description { get; set; }
}
