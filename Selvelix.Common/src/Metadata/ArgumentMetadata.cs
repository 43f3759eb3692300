/*
 * Holds one argument value of a described method; it may be null.
 */
namespace Selvelix.Common.Metadata;

public sealed class ArgumentMetadata
{
    public object? Value { get; set; }
}
