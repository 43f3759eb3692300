/*
 * Collects eye-scan state for each side, as flags plus EyeScanSettings under le and re, together
 * with one side and lane selection and two integer lists.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class EyescanResponse : BaseResponse
    {
        /// <summary>
        /// These properties keep the underscore-suffixed names Enabled_le and Enabled_re, which
        /// match their keys.
        /// </summary>
        [JsonPropertyName("enabled_le")]
        public bool Enabled_le { get; set; }
        [JsonPropertyName("enabled_re")]
        public bool Enabled_re { get; set; }
        [JsonPropertyName("side")]
        public string Side { get; set; }

        [JsonPropertyName("lane")]
        public int Lane { get; set; }
        
        /// <summary>
        /// Ones and Zeros start as empty lists, so a reply without these keys gives empty lists
        /// instead of null.
        /// </summary>
        [JsonPropertyName("ones")]
        public List<int> Ones { get; set; } = new List<int>();
        [JsonPropertyName("zeros")]
        public List<int> Zeros { get; set; } = new List<int>();
        [JsonPropertyName("settings_le")]
        public EyeScanSettings SettingsLe { get; set; }
        [JsonPropertyName("settings_re")]
        public EyeScanSettings SettingsRe { get; set; }
    }
}
