/*
 * Keeps the whole message string, as given to the constructor, unparsed in Json; no field is
 * extracted from it.
 */
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class HmdInfoResponse : BaseResponse
    {
        public HmdInfoResponse(string message)
        {
            this.Json = message;
        }
        [JsonPropertyName("json")]
        public string Json { get; set; }
    }
}
