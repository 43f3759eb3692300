using System.Diagnostics.Contracts;
using Selvelix.Common.Helpers;

namespace Selvelix.Common.Extensions;

public static class NumericExtensions
{
    /// <summary>
    /// Checks whether number can be divided by <paramref name="divider"/> (by the specific <paramref name="value"/> remainder without exact value).
    /// </summary>
    /// <param name="value">Whole numeric value.</param>
    /// <param name="divider">The target divider.</param>
    [Pure]
    public static bool IsDivadable(this long value, int divider)
    {
        // Delegates to MathHelper; the result for a zero divider depends on that helper.
        return MathHelper.IsDivadle(value, divider);
    }

    /// <summary>
    /// Checks whether number is odd.
    /// </summary>
    /// <param name="value">Whole numeric value.</param>
    [Pure]
    public static bool IsOdd(this long value)
    {
        // Delegates to MathHelper so the extension and the helper give the same answers.
        return MathHelper.IsOdd(value);
    }

    /// <summary>
    /// Checks whether number is even.
    /// </summary>
    /// <param name="value">Whole numeric value.</param>
    [Pure]
    public static bool IsEven(this long value)
    {
        return MathHelper.IsEven(value);
    }
}
