/*
 * A request with a single "enabled" flag.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

using System.Text.Json.Serialization;

public class EchoRequest : BaseRequest
{
    [JsonPropertyName("enabled")]
    public bool Enabled { get; set; }
}
