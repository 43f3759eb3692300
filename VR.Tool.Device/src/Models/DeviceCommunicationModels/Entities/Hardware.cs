/*
 * Maps the board inventory, with the central and display boards as single strings and the LED and
 * button boards as lists.
 */
namespace VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

using System.Text.Json.Serialization;

public class Hardware
{
    [JsonPropertyName("central_board")]
    public string CentralBoard { get; set; }

    /// <summary>
    /// The property is named Display but binds to the "display_board" key.
    /// </summary>
    [JsonPropertyName("display_board")]
    public string Display { get; set; }

    /// <summary>
    /// Both lists start empty, so they stay non-null when the JSON omits the key.
    /// </summary>
    [JsonPropertyName("led_board")]
    public List<string> LedBoard { get; set; } = new List<string>();

    [JsonPropertyName("button_board")]
    public List<string> ButtonBoard { get; set; } = new List<string>();
}
