/*
 * Holds four nullable readings that stay null when their key is not reported, plus lists of sensor
 * values, fan values, log data and events.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class TempResponse : BaseResponse
    {
        [JsonPropertyName("cpu")]
        public double? Cpu { get; set; }
        [JsonPropertyName("imu_cb")]
        public double? ImuCb { get; set; }
        [JsonPropertyName("imu_le")]
        public double? ImuLe { get; set; }
        [JsonPropertyName("imu_re")]
        public double? ImuRe { get; set; }
        /// <summary>
        /// Each list starts empty, so it can be enumerated without a null check, unless the JSON
        /// sends an explicit null, which overwrites the initializer.
        /// </summary>
        [JsonPropertyName("sensors")]
        public List<TempResponseValues> Sensors { get; set; } = new List<TempResponseValues>();
        [JsonPropertyName("fans")]
        public List<TempResponseValues> Fans { get; set; } = new List<TempResponseValues>();
        [JsonPropertyName("log_data")]
        public List<LogData> LogData { get; set; } = new List<LogData>();
        [JsonPropertyName("events")]
        public List<TempEvent> Events { get; set; } = new List<TempEvent>();
    }
}
