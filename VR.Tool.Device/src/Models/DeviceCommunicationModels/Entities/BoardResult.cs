/*
 * Groups three SensorResult objects read from the "acc", "gyro" and "mag" keys, each with test and
 * error counts and an init_err flag.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

using System.Text.Json.Serialization;

public class BoardResult
{
    [JsonPropertyName("acc")]
    public SensorResult Acc { get; set; }

    [JsonPropertyName("gyro")]
    public SensorResult Gyro { get; set; }

    [JsonPropertyName("mag")]
    public SensorResult Mag { get; set; }
}
