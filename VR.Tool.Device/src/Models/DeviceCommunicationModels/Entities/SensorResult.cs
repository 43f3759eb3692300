/*
 * Holds one sensor's test outcome: the number of tests, the number of errors, and an init_err flag
 * bound to InitError.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

using System.Text.Json.Serialization;

public class SensorResult
{
    [JsonPropertyName("tests")]
    public int Tests { get; set; }

    [JsonPropertyName("errors")]
    public int Errors { get; set; }

    [JsonPropertyName("init_err")]
    public bool InitError { get; set; }
}
