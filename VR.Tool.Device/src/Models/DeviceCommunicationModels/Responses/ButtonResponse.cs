/*
 * Holds eight flags, one per direction for an L group and an R group, each mapped from a lowercase
 * key such as "lup" or "rleft".
 */
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class ButtonResponse : BaseResponse
    {
        [JsonPropertyName("lup")]
        public bool LUp { get; set; }
        [JsonPropertyName("ldown")]
        public bool LDown { get; set; }
        [JsonPropertyName("lright")]
        public bool LRight { get; set; }
        [JsonPropertyName("lleft")]
        public bool LLeft { get; set; }

        [JsonPropertyName("rup")]
        public bool RUp { get; set; }
        [JsonPropertyName("rdown")]
        public bool RDown { get; set; }
        [JsonPropertyName("rright")]
        public bool RRight { get; set; }
        /// <summary>
        /// The property is spelled Rleft, unlike LLeft, while its key is "rleft"; callers must use
        /// this exact casing.
        /// </summary>
        [JsonPropertyName("rleft")]
        public bool Rleft { get; set; }
    }
}
