/*
 * A request with an optional overall brightness, an optional te_pwm_allowed flag and optional
 * per-side pulse settings; any member can be left null.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

using System.Text.Json.Serialization;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

public class LcdBrightnessRequest : BaseRequest
{
    [JsonPropertyName("brightness")]
    public int? Brightness { get; set; }

    [JsonPropertyName("te_pwm_allowed")]
    public bool? TePwmAllowed { get; set; }

    /// <summary>
    /// Uses the settings type with nullable fields rather than LcdBrightnessSettingsResponse, so
    /// each side may set only one percentage.
    /// </summary>
    [JsonPropertyName("settings_le")]
    public LcdBrightnessSettingsRequest SettingsLe { get; set; }

    [JsonPropertyName("settings_re")]
    public LcdBrightnessSettingsRequest SettingsRe { get; set; }
}
