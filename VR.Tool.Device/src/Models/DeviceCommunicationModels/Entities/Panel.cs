namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

using System.Text.Json.Serialization;

/// <summary>
/// Identity of one display panel as reported by ident.
/// </summary>
public class Panel
{
    [JsonPropertyName("sn")]
    public long Sn { get; set; }

    [JsonPropertyName("manufacturer_id")]
    public string ManufacturerId { get; set; }

    [JsonPropertyName("mode")]
    public string Mode { get; set; }

    [JsonPropertyName("tiled_config")]
    public TiledConfig TiledConfig { get; set; }
}
