/*
 * Holds a license reply and derives two display strings from it: one summarising the feature list
 * and one formatting the expiry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class LicenseResponse : BaseResponse
    {
        [JsonPropertyName("sn")]
        public int Sn { get; set; }
        [JsonPropertyName("features")]
        public List<string> Features { get; set; }
        [JsonPropertyName("valid_till")]
        public string ValidTill { get; set; }
        [JsonPropertyName("signature")]
        public string Signature { get; set; }
        public string FeatureListJoined
        {
            get
            {
                // Only an empty list gives the disabled text; a null list or a list with any
                // entries gives the enabled text.
                if (Features == null || Features.Count > 0)
                {
                    return "All features enabled";
                }
                return "All features disabled";
            }
        }

        public string ValidTillFormatted
        {
            get
            {
                // Null reads as an unlimited license. Otherwise the text is parsed as UTC under
                // the invariant culture, and an unparseable value makes DateTime.Parse throw. A
                // parsed year of 3000 also reads as unlimited, and any other date is shown in the
                // current culture's short date format.
                if (ValidTill != null)
                {
                    var date = DateTime.Parse(ValidTill, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                    if (date.Year == 3000)
                    {
                        return "Unlimited license";
                    } else
                    {
                        return date.ToShortDateString();
                    }
                } else
                {
                    return "Unlimited license";
                }
            }
        }
    }
}
