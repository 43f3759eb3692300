/*
 * Lazily filters a string sequence, dropping null, empty and whitespace-only entries.
 */
using System.Diagnostics.Contracts;

namespace Selvelix.Common.Extensions;

public static class EnumerableStringExtensions
{
    [Pure]
    public static IEnumerable<string> NotNullOrWhiteSpace(this IEnumerable<string> source)
    {
        return source.Where(str => !string.IsNullOrWhiteSpace(str));
    }
}
