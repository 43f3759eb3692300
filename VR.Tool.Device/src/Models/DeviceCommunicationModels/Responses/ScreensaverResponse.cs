/*
 * Every numeric field is nullable, so a missing key stays null and can be told apart from a real
 * 0. Available starts as an empty list. There are three separate timeout keys: "timeout",
 * "timeout2" and "timeout3".
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class ScreensaverResponse : BaseResponse
    {
        [JsonPropertyName("enabled")]
        public bool Enabled { get; set; }
        [JsonPropertyName("max_state")]
        public int? MaxState { get; set; }
        [JsonPropertyName("available")]
        public List<int> Available { get; set; } = new List<int>();
        [JsonPropertyName("current_state")]
        public int? CurrentState { get; set; }
        [JsonPropertyName("timeout")]
        public int? Timeout { get; set; }
        [JsonPropertyName("timeout2")]
        public int? Timeout2 { get; set; }
        [JsonPropertyName("timeout3")]
        public int? Timeout3 { get; set; }
    }
}
