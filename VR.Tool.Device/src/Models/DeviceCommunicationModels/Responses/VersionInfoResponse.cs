/*
 * Maps the version reply: firmware, bootloader and splitter version objects, a hardware object, a
 * hwid string and an optional rdp_level.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses;

using System.Text.Json.Serialization;

public class VersionInfoResponse : BaseResponse
{
    /// <summary>
    /// JsonRequired makes deserialization throw a JsonException when the "firmware" key is missing,
    /// while the other members may be absent.
    /// </summary>
    [JsonRequired]
    [JsonPropertyName("firmware")]
    public FirmwareVersionResponseData Firmware { get; set; }

    [JsonPropertyName("bootloader")]
    public FirmwareVersionResponseData Bootloader { get; set; }

    [JsonPropertyName("splitter")]
    public FirmwareVersionResponseData Splitter { get; set; }

    [JsonPropertyName("hardware")]
    public HardwareDataResponse Hardware { get; set; }

    [JsonPropertyName("hwid")]
    public string Hwid { get; set; }

    [JsonPropertyName("rdp_level")]
    public int? RdpLevel { get; set; }
}
