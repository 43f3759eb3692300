/*
 * Maps a JSON object with lower-case "w", "x", "y", "z" keys and keeps each value as a string, so
 * no numeric conversion happens while deserializing.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

using System.Text.Json.Serialization;

public class Coordinates
{
    [JsonPropertyName("w")]
    public string W { get; set; }

    [JsonPropertyName("x")]
    public string X { get; set; }

    [JsonPropertyName("y")]
    public string Y { get; set; }

    [JsonPropertyName("z")]
    public string Z { get; set; }
}
