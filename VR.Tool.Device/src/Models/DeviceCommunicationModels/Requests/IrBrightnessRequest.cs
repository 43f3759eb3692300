/*
 * A request with per-side brightness values stored as unsigned integers, so negative values cannot
 * be set.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

using System.Text.Json.Serialization;

public class IrBrightnessRequest : BaseRequest
{
    [JsonPropertyName("brightness_le")]
    public uint BrightnessLe { get; set; }

    [JsonPropertyName("brightness_re")]
    public uint BrightnessRe { get; set; }
}
