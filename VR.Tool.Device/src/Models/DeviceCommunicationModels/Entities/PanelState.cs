/*
 * Maps a JSON object holding a single "state" string.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

using System.Text.Json.Serialization;

public class PanelState
{
    [JsonPropertyName("state")]
    public string State { get; set; }
}
