/*
 * Describes one method parameter by its type, held as a string.
 */
namespace Selvelix.Common.Metadata;

public sealed class ParameterMetadata
{
    public string? Type { get; set; }
}
