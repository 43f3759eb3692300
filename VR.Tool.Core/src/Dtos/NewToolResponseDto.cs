using System.Text.Json.Serialization;

namespace VR.Tool.Core.Dtos;

/// <summary>
/// The update server's answer about the newest tool build.
/// </summary>
public class NewToolResponseDto
{
    [JsonPropertyName("id")]
    public int? Id { get; set; }
    [JsonPropertyName("version")]
    public string? Version { get; set; }
    [JsonPropertyName("releaseNotes")]
    public string? ReleaseNotes { get; set; }
}
