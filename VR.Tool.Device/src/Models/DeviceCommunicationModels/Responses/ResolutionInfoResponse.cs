/*
 * Is one entry of LcdResolutionResponse.ResolutionList, holding a name, a description and a
 * "public" flag that is false when absent.
 */
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class ResolutionInfoResponse
    {
        [JsonPropertyName("name")]
        public string Name { get; set; }
        [JsonPropertyName("public")]
        public bool Public { get; set; }
        [JsonPropertyName("description")]
        public string Description { get; set; }
    }
}
