/*
 * Holds a PanelState for each side from "left_panel" and "right_panel"; a missing key leaves that
 * side null.
 */
using System.Text.Json.Serialization;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class LcdStateResponse: BaseResponse
    {
        [JsonPropertyName("left_panel")]
        public PanelState LeftPanel { get; set; }
        [JsonPropertyName("right_panel")]
        public PanelState RightPanel { get; set; }
    }
}
