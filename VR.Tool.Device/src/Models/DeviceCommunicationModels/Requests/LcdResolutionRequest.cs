/*
 * A request that sends "resolution" as an integer, whereas LcdResolutionRequestString sends the
 * same key as text.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

using System.Text.Json.Serialization;

public class LcdResolutionRequest : BaseRequest
{
    [JsonPropertyName("resolution")]
    public int Resolution { get; set; }
}
