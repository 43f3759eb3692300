/*
 * The colour channels are bytes, so each must be 0 to 255 in the JSON; a value outside that range
 * fails deserialization.
 */
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class LedLogoResponse: BaseResponse
    {
        [JsonPropertyName("enabled")]
        public bool Enabled { get; set; }
        [JsonPropertyName("red")]
        public byte Red { get; set; }
        [JsonPropertyName("green")]
        public byte Green { get; set; }
        [JsonPropertyName("blue")]
        public byte Blue { get; set; }
    }
}
