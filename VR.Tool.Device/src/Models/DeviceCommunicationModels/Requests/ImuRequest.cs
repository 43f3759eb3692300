/*
 * A request with nullable enable, reset, bias threshold and dead-zone fields, so each one can be
 * left unset.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

using System.Text.Json.Serialization;

public class ImuRequest : BaseRequest
{
    [JsonPropertyName("enabled")]
    public bool? Enabled { get; set; }

    [JsonPropertyName("reset")]
    public bool? Reset { get; set; }

    [JsonPropertyName("bias_thresh")]
    public double? BiasThresh { get; set; }

    [JsonPropertyName("dead_zone")]
    public double? DeadZone { get; set; }

    /// <summary>
    /// JsonIgnore keeps MagEnabled out of JSON in both directions, so it exists only in memory.
    /// </summary>
    [JsonIgnore]
    public bool MagEnabled { get; set; }
}
