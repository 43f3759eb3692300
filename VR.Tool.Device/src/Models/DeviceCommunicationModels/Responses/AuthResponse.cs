/*
 * Maps the level, token and signature of an auth reply; Token and Signature stay null and Level
 * stays 0 if their keys are missing.
 */
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class AuthResponse: BaseResponse
    {
        [JsonPropertyName("level")]
        public int Level { get; set; }
        [JsonPropertyName("token")]
        public string Token { get; set; }
        [JsonPropertyName("signature")]
        public string Signature { get; set; }
    }
}
