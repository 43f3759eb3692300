/*
 * Holds one BoardResult for each board under the keys "cb", "le" and "re"; a board missing from
 * the reply leaves its property null.
 */
using System.Text.Json.Serialization;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class SensorTestResponse: BaseResponse
    {
        [JsonPropertyName("cb")]
        public BoardResult Cb { get; set; }
        [JsonPropertyName("le")]
        public BoardResult Le { get; set; }
        [JsonPropertyName("re")]
        public BoardResult Re { get; set; }
    }
}
