namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

using System.Text.Json.Serialization;

/// <summary>
/// Sets the serial number, the product id, or both; a null field is left out.
/// </summary>
public class IdentRequest : BaseRequest
{
    [JsonPropertyName("sn")]
    public uint? Sn { get; set; }

    [JsonPropertyName("product_id")]
    public string ProductId { get; set; }
}
