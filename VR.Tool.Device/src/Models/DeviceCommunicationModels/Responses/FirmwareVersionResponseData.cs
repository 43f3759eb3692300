/*
 * Describes a firmware build and, unlike most types here, does not derive from BaseResponse.
 * Properties without a JsonPropertyName (Major, Minor, Bugfix, Encrypted) match keys by their C#
 * name. Under default System.Text.Json options that match is case-sensitive, and SupportedHw stays
 * null when absent.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class FirmwareVersionResponseData
    {
        public int Major { get; set; }
        public int Minor { get; set; }
        public int Bugfix { get; set; }
        [JsonPropertyName("build_number")]
        public int BuildNumber { get; set; }
        [JsonPropertyName("build_type")]
        public string BuildType { get; set; }
        [JsonPropertyName("vcs_version")]
        public string VcsVersion { get; set; }

        [JsonPropertyName("build_date")]
        public string BuildDate { get; set; }
        public bool Encrypted { get; set; }
        [JsonPropertyName("supported_hw")]
        public List<string> SupportedHw { get; set; }
    }
}
