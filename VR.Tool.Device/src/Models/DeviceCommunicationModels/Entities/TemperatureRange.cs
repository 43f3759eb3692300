/*
 * Maps a range whose "range_from" and "range_to" bounds are nullable, so either end may be
 * missing, and a minute count that is 0 when absent.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

using System.Text.Json.Serialization;

public class TemperatureRange
{
    [JsonPropertyName("range_from")]
    public int? RangeFrom { get; set; }

    [JsonPropertyName("range_to")]
    public int? RangeTo { get; set; }

    [JsonPropertyName("num_minutes")]
    public int NumMinutes { get; set; }
}
