/*
 * Holds board identifiers as strings and does not derive from BaseResponse. Neither list has an
 * initializer, so LedBoard and ButtonBoard are null when their keys are absent.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class HardwareDataResponse
    {
        [JsonPropertyName("central_board")]
        public string CentralBoard { get; set; }
        [JsonPropertyName("display_board")]
        public string DisplayBoard { get; set; }
        [JsonPropertyName("led_board")]
        public List<string> LedBoard { get; set; }
        [JsonPropertyName("button_board")]
        public List<string> ButtonBoard { get; set; }
    }
}
