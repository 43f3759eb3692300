/*
 * Has the same three IpdPanel keys as IpdResponse, without its adjustable, min and max fields; a
 * missing key leaves its property null.
 */
using System.Text.Json.Serialization;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class AsyncIpdResponse : BaseResponse
    {
        [JsonPropertyName("left_panel")]
        public IpdPanel LeftPanel { get; set; }

        [JsonPropertyName("right_panel")]
        public IpdPanel RightPanel { get; set; }

        [JsonPropertyName("focus")]
        public IpdPanel Focus { get; set; }
    }
}
