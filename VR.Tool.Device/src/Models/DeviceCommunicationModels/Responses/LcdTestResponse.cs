/*
 * Holds an enabled flag and a pattern number, which fall back to false and 0 when missing.
 */
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class LcdTestResponse: BaseResponse
    {
        [JsonPropertyName("enabled")]
        public bool Enabled { get; set; }
        [JsonPropertyName("pattern")]
        public int Pattern { get; set; }
    }
}
