namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

using System.Text.Json.Serialization;

/// <summary>
/// One named sensor or fan reading; the value is null when the device has none.
/// </summary>
public class TempResponseValues
{
    [JsonPropertyName("name")]
    public string Name { get; set; }

    [JsonPropertyName("value")]
    public double? Value { get; set; }
}
