/*
 * Holds the "mc_offset", "mc_scale" and "mc_rot" arrays as unparsed strings, and this class does
 * no numeric conversion. Each list starts empty, so a missing key yields an empty list.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class MagcalResponse : BaseResponse
    {
        [JsonPropertyName("mc_offset")]
        public List<string> McOffset { get; set; } = new List<string>();
        [JsonPropertyName("mc_scale")]
        public List<string> McScale { get; set; } = new List<string>();
        [JsonPropertyName("mc_rot")]
        public List<string> McRot { get; set; } = new List<string>();
    }
}
