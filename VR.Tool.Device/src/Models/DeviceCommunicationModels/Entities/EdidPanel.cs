namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

using System.Text.Json.Serialization;

/// <summary>
/// EDID block of one panel, base64 encoded, with its length.
/// </summary>
public class EdidPanel
{
    [JsonPropertyName("data")]
    public string Data { get; set; }

    [JsonPropertyName("length")]
    public int Length { get; set; }

    /// <summary>
    /// The EDID bytes, decoded from Data.
    /// </summary>
    public byte[] GetByteData() => Convert.FromBase64String(Data);
}
