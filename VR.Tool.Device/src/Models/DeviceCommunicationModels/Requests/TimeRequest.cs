/*
 * A request with a single integer "time" value.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

using System.Text.Json.Serialization;

public class TimeRequest : BaseRequest
{
    [JsonPropertyName("time")]
    public int Time { get; set; }
}
