/*
 * A request that sends "resolution" as a string, whereas LcdResolutionRequest sends the same key
 * as an integer.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

using System.Text.Json.Serialization;

public class LcdResolutionRequestString : BaseRequest
{
    [JsonPropertyName("resolution")]
    public string Resolution { get; set; }
}
