/*
 * A request with an optional enable flag and optional red, green and blue channels, each a byte
 * from 0 to 255.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

using System.Text.Json.Serialization;

public class LedLogoRequest : BaseRequest
{
    [JsonPropertyName("enabled")]
    public bool? Enabled { get; set; }

    [JsonPropertyName("red")]
    public byte? Red { get; set; }

    [JsonPropertyName("green")]
    public byte? Green { get; set; }

    [JsonPropertyName("blue")]
    public byte? Blue { get; set; }
}
