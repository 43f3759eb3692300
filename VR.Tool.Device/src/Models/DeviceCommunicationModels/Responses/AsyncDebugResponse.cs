/*
 * Builds a debug log entry by slicing a raw text line rather than deserializing JSON. Only Tag and
 * Body carry JSON names, while the time and the level are excluded from serialization.
 */
using System;
using System.Text.Json.Serialization;
using VR.Tool.Device.Enums;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class AsyncDebugResponse : BaseResponse
    {
        private readonly int _microseconds;
        private TimeSpan _time;
        public AsyncDebugResponse(string message)
        {
            // Trace for "ab1234567 [INFO] imu: ready": the first two characters are skipped, and
            // 1234567 gives 1234 ms with a remainder of 567. Level is "INFO", Tag is "imu" and
            // Body is "ready". A line lacking '[', ']' or ':' makes Substring throw.
            var tagStart = message.IndexOf("[");
            var tagEnd = message.IndexOf("]");
            var tagStart2 = message.IndexOf(":");

            var micro = long.Parse(message.Substring(2, tagStart - 2));
            _time = TimeSpan.FromMilliseconds(micro / 1000);

            _microseconds = (int) (micro % 1000);

            var severityLevel = message.Substring(tagStart + 1, tagEnd - tagStart - 1);
            Level = new SeverityLevel {Name = severityLevel, Id = SeverityLevelsEnum.GetLevelId(severityLevel)};
            Tag = message.Substring(tagEnd + 2, tagStart2 - tagEnd - 2);
            Body = message.Substring(tagStart2 + 2, message.Length - (tagStart2 + 2));
        }

        [JsonIgnore]
        public string TimeSummary => _time.ToString();

        [JsonIgnore]
        public SeverityLevel Level { get; set; }

        [JsonPropertyName("tag")]
        public string Tag { get; set; }
        [JsonPropertyName("body")]
        public string Body { get; set; }
    }
}
