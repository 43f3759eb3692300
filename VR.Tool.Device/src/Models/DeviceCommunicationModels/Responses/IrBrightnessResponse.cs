/*
 * Holds brightness for each side under "brightness_le" and "brightness_re" as uint, where negative
 * JSON values fail to deserialize, plus a supported flag.
 */
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class IrBrightnessResponse: BaseResponse
    {
        [JsonPropertyName("brightness_le")]
        public uint BrightnessLe { get; set; }
        [JsonPropertyName("brightness_re")]
        public uint BrightnessRe { get; set; }
        [JsonPropertyName("supported")]
        public bool Supported { get; set; }
    }
}
