/*
 * Holds one side's pulse length and lead percentages; both are nullable so either can be left
 * unset in a request.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

using System.Text.Json.Serialization;

public class LcdBrightnessSettingsRequest
{
    [JsonPropertyName("pulse_length_pct")]
    public double? PulseLengthPct { get; set; }

    [JsonPropertyName("pulse_lead_pct")]
    public double? PulseLeadPct { get; set; }
}
