/*
 * Supported is bool?, so a reply without "supported" stays null instead of reading as false.
 */
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class LedBrightnessResponse      :BaseResponse
    {
        [JsonPropertyName("brightness")]
        public int Brightness { get; set; }
        [JsonPropertyName("supported")]
        public bool? Supported { get; set; }
    }
}
