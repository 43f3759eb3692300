/*
 * Maps a JSON object whose only field is an unsigned "ipd" value.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

using System.Text.Json.Serialization;

public class IpdPanel
{
    [JsonPropertyName("ipd")]
    public uint Ipd { get; set; }
}
