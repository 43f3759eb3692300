/*
 * A request carrying an "sn" string, a list of feature names, a "valid_till" string and a
 * "signature" string, all kept as text.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

using System.Text.Json.Serialization;

public class LicenseRequest : BaseRequest
{
    [JsonPropertyName("sn")]
    public string Sn { get; set; }

    [JsonPropertyName("features")]
    public List<string> Features { get; set; }

    [JsonPropertyName("valid_till")]
    public string ValidTill { get; set; }

    [JsonPropertyName("signature")]
    public string Signature { get; set; }
}
