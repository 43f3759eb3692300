/*
 * Parses integers with the invariant culture, so results do not depend on the thread's regional
 * settings.
 */
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Selvelix.Common.Helpers;

public static class NumericHelper
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ParseIntInvariant(string str)
    {
        return int.Parse(str, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The char overloads parse a one-character string, so '7' gives 7 and a non-digit throws
    /// FormatException.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int ParseIntInvariant(char str)
    {
        return int.Parse(new string(str, 1), CultureInfo.InvariantCulture);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long ParseLongInvariant(string str)
    {
        return long.Parse(str, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// NumberStyles.Integer allows surrounding whitespace and a leading sign, but no group
    /// separators. On failure, it returns false and sets value to 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool TryParseLongInvariant(string str, out long value)
    {
        return long.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long ParseLongInvariant(char str)
    {
        return long.Parse(new string(str, 1), CultureInfo.InvariantCulture);
    }
}
