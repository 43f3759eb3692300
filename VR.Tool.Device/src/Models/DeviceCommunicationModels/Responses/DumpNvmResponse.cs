/*
 * Carries three dump sections as strings under the keys "ro", "rw" and "rw_bck"; each stays null
 * when its key is absent.
 */
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class DumpNvmResponse : BaseResponse
    {
        [JsonPropertyName("ro")]
        public string Ro { get; set; }
        [JsonPropertyName("rw")]
        public string Rw { get; set; }
        [JsonPropertyName("rw_bck")]
        public string RwBck { get; set; }
    }
}
