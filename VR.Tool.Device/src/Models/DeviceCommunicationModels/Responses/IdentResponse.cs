/*
 * Holds serial, product and configuration strings plus one Panel per side. Sn is a string here,
 * while LicenseResponse and RtcResponse read their "sn" as an int.
 */
using System.Text.Json.Serialization;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class IdentResponse: BaseResponse
    {
        [JsonPropertyName("sn")]
        public string Sn { get; set; }
        [JsonPropertyName("product_id")]
        public string ProductId { get; set; }
        [JsonPropertyName("configuration_description")]
        public string ConfigurationDescription { get; set; }
        [JsonPropertyName("left_panel")]
        public Panel LeftPanel { get; set; }
        [JsonPropertyName("right_panel")]
        public Panel RightPanel { get; set; }
    }
}
