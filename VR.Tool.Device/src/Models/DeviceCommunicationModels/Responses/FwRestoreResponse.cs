/*
 * Holds a single "permitted" flag, which is false when the key is missing.
 */
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class FwRestoreResponse : BaseResponse
    {
        [JsonPropertyName("permitted")]
        public bool Permitted { get; set; }
    }
}
