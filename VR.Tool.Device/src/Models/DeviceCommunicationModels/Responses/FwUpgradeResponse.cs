/*
 * Reports the "seqnr" integer, which is 0 if the key is absent.
 */
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class FwUpgradeResponse : BaseResponse
    {
        [JsonPropertyName("seqnr")]
        public int Seqnr { get; set; }
    }
}
