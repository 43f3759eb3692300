/*
 * A firmware upgrade message made of the "seqnr" and "seqlen" integers, a "payload" string and a
 * "crc32" value.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

using System.Text.Json.Serialization;

public class FwUpgradeRequest : BaseRequest
{
    [JsonPropertyName("seqnr")]
    public int Seqnr { get; set; }
    
    [JsonPropertyName("seqlen")]
    public int SeqLen { get; set; }

    [JsonPropertyName("payload")]
    public string Payload { get; set; }

    /// <summary>
    /// Held as a long so that any unsigned 32-bit value, up to 4294967295, fits.
    /// </summary>
    [JsonPropertyName("crc32")]
    public long Crc32 { get; set; }
}
