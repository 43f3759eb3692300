/*
 * Maps "t" to a list of integers and "f" to a list of integer lists; both lists start empty, so
 * they are non-null when a key is absent.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

using System.Text.Json.Serialization;

public class LogData
{
    [JsonPropertyName("t")]
    public List<int> T { get; set; } = new List<int>();

    [JsonPropertyName("f")]
    public List<List<int>> F { get; set; } = new List<List<int>>();
}
