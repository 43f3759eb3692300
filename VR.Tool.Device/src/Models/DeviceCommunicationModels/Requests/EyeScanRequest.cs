/*
 * A request that sets each side separately: nullable enable flags for "le" and "re", and one
 * EyeScanSettings object per side, either of which may be null.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

using System.Text.Json.Serialization;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

public class EyeScanRequest : BaseRequest
{
    [JsonPropertyName("enabled_le")]
    public bool? Enabled_le { get; set; }
    
    [JsonPropertyName("enabled_re")]
    public bool? EnabledRe { get; set; }

    [JsonPropertyName("settings_le")]
    public EyeScanSettings SettingsLe { get; set; }
    
    [JsonPropertyName("settings_re")]
    public EyeScanSettings SettingsRe { get; set; }
}
