/*
 * A request with a list of peripheral enable flags and three nullable switches:
 * leap_usb3_preferred, mcu_hs_enabled and audio_disabled.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

using System.Text.Json.Serialization;

public class UsbRequest : BaseRequest
{
    [JsonPropertyName("peripherals_enabled")]
    public List<bool> PeripheralsEnabled { get; set; }

    [JsonPropertyName("leap_usb3_preferred")]
    public bool? LeapUsb3Preferred { get; set; }

    [JsonPropertyName("mcu_hs_enabled")]
    public bool? McuHsEnabled { get; set; }

    [JsonPropertyName("audio_disabled")]
    public bool? AudioDisabled { get; set; }
}
