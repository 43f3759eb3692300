/*
 * Wraps the AsyncImu object found under the JSON "data" key; Data stays null when that key is
 * missing.
 */
using System.Text.Json.Serialization;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class AsyncImuResponse : BaseResponse
    {
        [JsonPropertyName("data")]
        public AsyncImu Data { get; set; }
    }
}
