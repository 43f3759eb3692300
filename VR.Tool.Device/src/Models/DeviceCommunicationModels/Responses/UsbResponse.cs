/*
 * Peripherals has no JsonPropertyName and no initializer, so under default options it binds only
 * to a key spelled "Peripherals" and is null if absent; the other three flags use snake_case keys.
 */
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class UsbResponse : BaseResponse
    {
        public PeripheralResponseData[] Peripherals { get; set; }
        [JsonPropertyName("leap_usb3_preferred")]
        public bool LeapUsb3Preferred { get; set; }
        [JsonPropertyName("mcu_hs_enabled")]
        public bool McuHsEnabled { get; set; }
        [JsonPropertyName("audio_disabled")]
        public bool AudioDisabled { get; set; }
    }
}
