using System.Runtime.CompilerServices;

namespace Selvelix.Common.Helpers;

public static class MathHelper
{
    /// <summary>
    ///     Check weather a list or value is odd or not (ex: 0 -> false, 1 -> true, 2 -> false, 3 -> true, ...)
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsOdd(long value)
    {
        // Uses != 0 rather than == 1 because negative odd values give a remainder of -1.
        return value % 2 != 0;
    }

    /// <summary>
    ///     Check weather a list or value is even or not (ex: 0 -> true, 1 -> false, 2 -> true, 3 -> false, ...)
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsEven(long value)
    {
        return value % 2 == 0;
    }

    /// <summary>
    ///     Check weather a list or value is divadle or not (ex: 0 -> true, 1 -> false, 2 -> false, 3 -> false, 4 -> true, ...)
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsDivadle(long value, long divader)
    {
        // A divisor of zero throws DivideByZeroException.
        return value % divader == 0;
    }
}
