/*
 * The uptimes are int, so a JSON value above int.MaxValue or with a fraction fails
 * deserialization. TemperatureRanges starts empty, so a missing key yields no ranges.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class StatsResponse : BaseResponse
    {
        [JsonPropertyName("hmd_uptime")]
        public int HmdUptime { get; set; }
        [JsonPropertyName("display_uptime")]
        public int DisplayUptime { get; set; }
        [JsonPropertyName("temperature_ranges")]
        public List<TemperatureRange> TemperatureRanges { get; set; } = new List<TemperatureRange>();
    }
}
