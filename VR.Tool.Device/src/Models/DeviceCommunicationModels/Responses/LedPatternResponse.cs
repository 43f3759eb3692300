/*
 * Holds pattern state with a maximum pattern number. Supported starts true, so a reply lacking
 * "supported" reads as supported, while an explicit false overrides it.
 */
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class LedPatternResponse: BaseResponse
    {
        [JsonPropertyName("enabled")]
        public bool Enabled { get; set; }
        [JsonPropertyName("pattern")]
        public int Pattern { get; set; }
        [JsonPropertyName("pattern_max")]
        public int PatternMax { get; set; }
        [JsonPropertyName("supported")]
        public bool Supported { get; set; } = true;
    }
}
