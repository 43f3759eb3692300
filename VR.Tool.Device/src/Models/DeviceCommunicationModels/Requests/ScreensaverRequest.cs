/*
 * A request whose screensaver fields are all nullable: an enable flag, a max state, three
 * timeouts, a reset flag and a forced state, so a caller can change any subset.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

using System.Text.Json.Serialization;

public class ScreensaverRequest : BaseRequest
{
    [JsonPropertyName("enabled")]
    public bool? Enabled { get; set; }

    [JsonPropertyName("max_state")]
    public int? MaxState { get; set; }

    [JsonPropertyName("timeout")]
    public int? Timeout { get; set; }

    [JsonPropertyName("timeout2")]
    public int? Timeout2 { get; set; }

    [JsonPropertyName("timeout3")]
    public int? Timeout3 { get; set; }

    [JsonPropertyName("reset")]
    public bool? Reset { get; set; }

    [JsonPropertyName("force_state")]
    public int? ForceState { get; set; }
}
