/*
 * Formats with invariant digits and sign, so -5 gives "-5" under every culture.
 */
namespace Selvelix.Common.Extensions;

public static class Int32Extensions
{
    public static string ToStringInvariant(this int value)
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }
}
