/*
 * A request made of four nullable flags (log_clear, log_print, log_print_reset and events_read),
 * where null leaves a flag unset.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

using System.Text.Json.Serialization;

public class TempRequest : BaseRequest
{
    [JsonPropertyName("log_clear")]
    public bool? LogClear { get; set; }

    [JsonPropertyName("log_print")]
    public bool? LogPrint { get; set; }

    [JsonPropertyName("log_print_reset")]
    public bool? LogPrintReset { get; set; }

    [JsonPropertyName("events_read")]
    public bool? EventsRead { get; set; }
}
