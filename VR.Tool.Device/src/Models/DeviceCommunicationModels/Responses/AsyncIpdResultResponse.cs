/*
 * Holds a boolean result and an IpdResultDetails object for each of the left and right sides.
 */
using System.Text.Json.Serialization;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class AsyncIpdResultResponse : BaseResponse
    {
        [JsonPropertyName("left")]
        public bool Left { get; set; }
        /// <summary>
        /// Bound to the JSON key "left_datails", which is spelled differently from "right_details";
        /// a payload using that exact spelling is needed to fill LeftDetails.
        /// </summary>
        [JsonPropertyName("left_datails")]
        public IpdResultDetails LeftDetails { get; set; }

        [JsonPropertyName("right")]
        public bool Right { get; set; }
        [JsonPropertyName("right_details")]
        public IpdResultDetails RightDetails { get; set; }
    }
}
