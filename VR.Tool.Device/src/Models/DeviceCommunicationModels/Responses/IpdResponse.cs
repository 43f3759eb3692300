/*
 * Has the same three IpdPanel keys as AsyncIpdResponse, plus an adjustable flag and a min and max
 * range.
 */
using System.Text.Json.Serialization;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class IpdResponse: BaseResponse
    {
        [JsonPropertyName("left_panel")]
        public IpdPanel LeftPanel { get; set; }

        [JsonPropertyName("right_panel")]
        public IpdPanel RightPanel { get; set; }

        [JsonPropertyName("focus")]
        public IpdPanel Focus { get; set; }

        [JsonPropertyName("adjustable")]
        public bool Adjustable { get; set; }

        /// <summary>
        /// Min and Max are uint, so a negative number in the payload makes deserialization throw.
        /// </summary>
        [JsonPropertyName("min")]
        public uint Min { get; set; }

        [JsonPropertyName("max")]
        public uint Max { get; set; }
    }
}
