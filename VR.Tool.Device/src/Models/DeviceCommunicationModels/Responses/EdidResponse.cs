/*
 * Pairs one EdidPanel for each side, read from "left_panel" and "right_panel"; a missing side
 * leaves its property null.
 */
using System.Text.Json.Serialization;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class EdidResponse : BaseResponse
    {
        [JsonPropertyName("left_panel")]
        public EdidPanel LeftPanel { get; set; }
        [JsonPropertyName("right_panel")]
        public EdidPanel RightPanel { get; set; }
    }
}
