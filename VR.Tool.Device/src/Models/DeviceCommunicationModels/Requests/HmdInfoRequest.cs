/*
 * A request whose only field is a string sent under the "json" key.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

using System.Text.Json.Serialization;

public class HmdInfoRequest : BaseRequest
{
    [JsonPropertyName("json")]
    public string Json { get; set; }
}
