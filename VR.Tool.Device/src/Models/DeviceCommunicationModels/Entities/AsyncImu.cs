/*
 * Maps a JSON object with an unsigned "t" field and "w", "X", "Y", "Z" fields kept as strings,
 * with upper-case keys unlike those in Coordinates.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

using System.Text.Json.Serialization;

public class AsyncImu
{
    [JsonPropertyName("t")]
    public uint T { get; set; }

    [JsonPropertyName("w")]
    public string W { get; set; }

    [JsonPropertyName("X")]
    public string X { get; set; }

    [JsonPropertyName("Y")]
    public string Y { get; set; }

    [JsonPropertyName("Z")]
    public string Z { get; set; }
}
