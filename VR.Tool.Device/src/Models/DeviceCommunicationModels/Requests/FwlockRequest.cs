/*
 * A request with an optional integer "level".
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

using System.Text.Json.Serialization;

public class FwlockRequest : BaseRequest
{
    [JsonPropertyName("level")]
    public int? Level { get; set; }
}
