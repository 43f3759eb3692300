/*
 * Describes tiling with an enabled flag, horizontal and vertical tile counts, and a horizontal and
 * vertical location; every field except the flag is an integer.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

using System.Text.Json.Serialization;

public class TiledConfig
{
    [JsonPropertyName("enabled")]
    public bool Enabled { get; set; }

    [JsonPropertyName("horizontal_tiles")]
    public int HorizontalTiles { get; set; }

    [JsonPropertyName("vertical_tiles")]
    public int VerticalTiles { get; set; }

    /// <summary>
    /// The property VorizontalLocation is bound to "horizontal_location", and callers must use that
    /// spelling.
    /// </summary>
    [JsonPropertyName("horizontal_location")]
    public int VorizontalLocation { get; set; }

    [JsonPropertyName("vertical_location")]
    public int VerticalLocation { get; set; }
}
