/*
 * Describes a method by name, with optional sequences of its parameters and argument values.
 */
using System.Collections.Generic;

namespace Selvelix.Common.Metadata;

public sealed class MethodMetadata
{
    public string? Name { get; set; }
    public IEnumerable<ParameterMetadata>? Parameters { get; set; }
    public IEnumerable<ArgumentMetadata>? Arguments { get; set; }
}
