/*
 * A request with left and right panel integers, an async flag, and a nullable force flag.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

using System.Text.Json.Serialization;

public class IpdRequest : BaseRequest
{
    [JsonPropertyName("left_panel")]
    public int LeftPanel { get; set; }

    [JsonPropertyName("right_panel")]
    public int RightPanel { get; set; }

    [JsonPropertyName("async")]
    public bool Async { get; set; }
    
    [JsonPropertyName("force")]
    public bool? Force { get; set; }
}
