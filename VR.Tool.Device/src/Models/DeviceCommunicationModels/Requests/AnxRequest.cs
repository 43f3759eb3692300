/*
 * A request whose only field, added on top of BaseRequest, is a "subcmd" string.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

using System.Text.Json.Serialization;

public class AnxRequest : BaseRequest
{
    [JsonPropertyName("subcmd")]
    public string Subcmd { get; set; }
}
