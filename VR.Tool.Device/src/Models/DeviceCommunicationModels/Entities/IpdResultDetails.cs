/*
 * Maps an outcome as a "result" flag plus an integer error code and error text.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

using System.Text.Json.Serialization;

public class IpdResultDetails
{
    [JsonPropertyName("result")]
    public bool Result { get; set; }

    [JsonPropertyName("err_code")]
    public int ErrCode { get; set; }

    [JsonPropertyName("err_str")]
    public string ErrStr { get; set; }
}
