/*
 * A request with a single non-nullable integer "brightness", which is 0 if never set.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

using System.Text.Json.Serialization;

public class LedBrightnessRequest : BaseRequest
{
    [JsonPropertyName("brightness")]
    public int Brightness { get; set; }
}
