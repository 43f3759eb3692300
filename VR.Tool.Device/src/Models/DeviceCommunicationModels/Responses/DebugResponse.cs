/*
 * Maps the debug switches and a list of module flag maps. Each list element is a string-to-bool
 * dictionary, so a payload like [{"imu": true}] gives one element holding one key.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class DebugResponse : BaseResponse
    {
        [JsonPropertyName("enabled")]
        public bool Enabled { get; set; }

        [JsonPropertyName("console_enabled")]
        public bool ConsoleEnabled { get; set; }

        [JsonPropertyName("level")]
        public int Level { get; set; }

        [JsonPropertyName("modules")]
        public IList<IDictionary<string, bool>> Modules { get; set; } = new List<IDictionary<string, bool>>();
    }
}
