/*
 * Holds one side's eye-scan settings as snake_case JSON: three equalizer switches, data and clock
 * equalizer values, a slew integer, termination and de-emphasis flags, and data and clock vswing
 * integers.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

using System.Text.Json.Serialization;

public class EyeScanSettings
{
    [JsonPropertyName("equalizer_en")]
    public bool EqualizerEn { get; set; }

    [JsonPropertyName("adaptive_eq")]
    public bool AdaptiveEq { get; set; }

    [JsonPropertyName("eq_sink_mode")]
    public bool EqSinkMode { get; set; }

    /// <summary>
    /// These two are doubles, unlike the integer slew and vswing fields, so fractional values pass
    /// through unchanged.
    /// </summary>
    [JsonPropertyName("data_eq")]
    public double DataEq { get; set; }

    [JsonPropertyName("clock_eq")]
    public double ClockEq { get; set; }

    [JsonPropertyName("slew")]
    public int Slew { get; set; }

    [JsonPropertyName("tx_term")]
    public bool TxTerm { get; set; }

    [JsonPropertyName("deemphasis")]
    public bool Deemphasis { get; set; }

    [JsonPropertyName("data_vswing")]
    public int DataVswing { get; set; }

    [JsonPropertyName("clock_vswing")]
    public int ClockVswing { get; set; }
}
