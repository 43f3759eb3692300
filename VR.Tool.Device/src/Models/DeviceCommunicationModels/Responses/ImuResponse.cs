/*
 * Reports IMU settings and one Coordinates reading. Value-type fields fall back to 0 or false when
 * a key is missing, and Data stays null.
 */
using System.Text.Json.Serialization;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class ImuResponse: BaseResponse
    {
        [JsonPropertyName("enabled")]
        public bool Enabled { get; set; }
        [JsonPropertyName("data")]
        public Coordinates Data { get; set; }
        [JsonPropertyName("gyro_freq")]
        public int GyroFreq { get; set; }
        [JsonPropertyName("acc_enabled")]
        public bool AccEnabled { get; set; }
        [JsonPropertyName("mag_enabled")]
        public bool MagEnabled { get; set; }
        [JsonPropertyName("quat_presc")]
        public int QuatPresc { get; set; }
        [JsonPropertyName("omega_presc")]
        public int OmegaPresc { get; set; }
        /// <summary>
        /// BiasThresh and DeadZone are doubles and accept fractional JSON numbers, whereas the int
        /// fields throw during deserialization if given a fraction.
        /// </summary>
        [JsonPropertyName("bias_thresh")]
        public double BiasThresh { get; set; }
        [JsonPropertyName("pred_horizon")]
        public int PredHorizon { get; set; }
        [JsonPropertyName("dead_zone")]
        public double DeadZone { get; set; }
        /// <summary>
        /// Two flags separate whether multiple IMUs are supported from whether that mode is
        /// running.
        /// </summary>
        [JsonPropertyName("multi_imu_supported")]
        public bool MultiImuSupported { get; set; }
        [JsonPropertyName("multi_imu_running")]
        public bool MultiImuRunning { get; set; }
    }
}
