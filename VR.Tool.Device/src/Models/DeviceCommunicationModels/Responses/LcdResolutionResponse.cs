/*
 * Holds the current resolution, the available names, the "default" and "default_tiled" values, and
 * a list of ResolutionInfoResponse entries. None of the lists has an initializer, so missing keys
 * leave them null.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class LcdResolutionResponse: BaseResponse
    {
        [JsonPropertyName("resolution")]
        public string Resolution { get; set; }
        [JsonPropertyName("available")]
        public List<string> Available { get; set; }
        [JsonPropertyName("default")]
        public string Default { get; set; }
        [JsonPropertyName("default_tiled")]
        public string DefaultTiled { get; set; }
        [JsonPropertyName("resolution_list")]
        public List<ResolutionInfoResponse> ResolutionList { get; set; }
    }
}
