/*
 * Device reply mapped from snake_case JSON keys; each flag stays false when its key is absent from
 * the payload.
 */
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class AnxResponse : BaseResponse
    {
        [JsonPropertyName("supported")]
        public bool Supported { get; set; }
        [JsonPropertyName("power_on")]
        public bool PowerOn { get; set; }
        [JsonPropertyName("hpd_on")]
        public bool HpdOn { get; set; }
    }
}
