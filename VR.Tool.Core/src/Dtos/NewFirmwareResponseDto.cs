/*
 * A firmware entry deserialized with System.Text.Json. Each property binds to the camelCase JSON
 * name in its attribute, and every member is nullable, so fields missing from the payload stay
 * null.
 */
using System.Text.Json.Serialization;

namespace VR.Tool.Core.Dtos;

public class NewFirmwareResponseDto
{
    [JsonPropertyName("id")]
    public int? Id { get; set; }
    [JsonPropertyName("version")]
    public string? Version { get; set; }
    [JsonPropertyName("releaseNotes")]
    public string? ReleaseNotes { get; set; }
    [JsonPropertyName("vcsVersion")]
    public string? VcsVersion { get; set; }
    /// <summary>
    /// The build date stays a raw string, and nothing here parses it.
    /// </summary>
    [JsonPropertyName("buildDate")]
    public string? BuildDate { get; set; }
    [JsonPropertyName("branch")]
    public string? Branch { get; set; }
    [JsonPropertyName("publishedForHardware")]
    public List<string>? PublishedForHardware { get; set; }
    [JsonPropertyName("builtForHardware")]
    public List<string>? BuiltForHardware { get; set; }
}
