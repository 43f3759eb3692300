/*
 * Maps one JSON thread entry with snake_case keys, such as base_prio, to properties through
 * System.Text.Json attributes.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

using System.Text.Json.Serialization;

/// <summary>
/// One firmware thread: priorities, stack use, state letter and total run time.
/// </summary>
public class CpuThread
{
    [JsonPropertyName("id")]
    public int Id { get; set; }

    [JsonPropertyName("base_prio")]
    public int BasePrio { get; set; }

    [JsonPropertyName("prio")]
    public int Prio { get; set; }

    [JsonPropertyName("name")]
    public string Name { get; set; }

    [JsonPropertyName("stack_depth")]
    public int StackDepth { get; set; }

    [JsonPropertyName("stack_free")]
    public int StackFree { get; set; }

    /// <summary>
    /// The state is kept as the raw string.
    /// </summary>
    [JsonPropertyName("state")]
    public string State { get; set; }

    /// <summary>
    /// Time alone is a long, so run-time totals beyond the range of int still deserialize.
    /// </summary>
    [JsonPropertyName("time")]
    public long Time { get; set; }
}
