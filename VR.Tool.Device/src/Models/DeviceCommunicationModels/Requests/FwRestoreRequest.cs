/*
 * A request with a single "force" flag.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

using System.Text.Json.Serialization;

public class FwRestoreRequest : BaseRequest
{
    [JsonPropertyName("force")]
    public bool Force { get; set; }
}
