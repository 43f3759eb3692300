/*
 * Level is nullable, so a missing "level" stays null rather than 0; Available defaults to an empty
 * list.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class FwlockResponse : BaseResponse
    {
        [JsonPropertyName("level")]
        public int? Level { get; set; }

        [JsonPropertyName("available")]
        public IList<int> Available { get; set; } = new List<int>();
    }
}
