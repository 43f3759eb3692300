/*
 * Holds one overall brightness integer, an LcdBrightnessSettingsResponse for each side, and two
 * flags separating whether te_pwm is supported from whether it is allowed. Both settings objects
 * are null when their keys are absent.
 */
using System.Text.Json.Serialization;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class LcdBrightnessResponse : BaseResponse
    {
        [JsonPropertyName("brightness")]
        public int Brightness { get; set; }
        [JsonPropertyName("settings_le")]
        public LcdBrightnessSettingsResponse SettingsLe { get; set; }
        [JsonPropertyName("settings_re")]
        public LcdBrightnessSettingsResponse SettingsRe { get; set; }
        [JsonPropertyName("te_pwm_supported")]
        public bool TePwmSupported { get; set; }
        [JsonPropertyName("te_pwm_allowed")]
        public bool TePwmAllowed { get; set; }
    }
}
