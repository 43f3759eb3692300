/*
 * Keeps "data" as raw strings. Data starts as an empty list, so a payload without that key yields
 * no entries rather than null.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class AsyncMagcalResponse : BaseResponse
    {
        [JsonPropertyName("data")]
        public List<string> Data { get; set; } = new List<string>();
    }
}
