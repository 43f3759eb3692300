/*
 * Mirrors the settings request with the same two percentages, but non-nullable, and adds a
 * pulse_length_pct_max value.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

using System.Text.Json.Serialization;

public class LcdBrightnessSettingsResponse
{
    [JsonPropertyName("pulse_length_pct")]
    public double PulseLengthPct { get; set; }

    [JsonPropertyName("pulse_lead_pct")]
    public double PulseLeadPct { get; set; }

    [JsonPropertyName("pulse_length_pct_max")]
    public double PulseLengthPctMax { get; set; }
}
