/*
 * Holds an "sn" integer and a time string, and formats the time for display.
 */
using System;
using System.Globalization;
using System.Text.Json.Serialization;

namespace VR.Tool.Device.Models.DeviceCommunicationModels.Responses
{
    public class RtcResponse : BaseResponse
    {
        [JsonPropertyName("sn")]
        public int Sn { get; set; }
        [JsonPropertyName("time")]
        public string Time { get; set; }
        public string TimeFormatted
        {
            get
            {
                // A null time yields "No RTC code". Otherwise the text is parsed as UTC under the
                // invariant culture, throwing if it cannot be parsed, and is shown as a short date
                // in the current culture.
                if (Time != null)
                {
                    var date = DateTime.Parse(Time, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                    if (date.Year == 3000)
                    {
                        return "Unlimited license";
                    }
                    return date.ToShortDateString();
                }
                return "No RTC code";
            }
        }
    }
}
