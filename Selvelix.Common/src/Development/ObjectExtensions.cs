/*
 * Small inlined casting helpers: a generic cast, enum-to-int by unboxing, and truncating
 * conversions of double and decimal to int, with nullable versions that keep null as null.
 */
using System;
using System.Runtime.CompilerServices;

namespace Selvelix.Common.Development;

public static class ObjectExtensions
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static T Cast<T>(this object objectToCast)
    {
        return (T)objectToCast;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int CastToInt(this Enum objectToCast)
    {
        // Unboxing to int works only for enums whose underlying type is int; enums backed by byte
        // or long throw InvalidCastException.
        return (int)(object)objectToCast;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int CastToInt(this double value)
    {
        // Truncates toward zero: 2.9 gives 2 and -2.9 gives -2.
        return (int)value;
    }

    public static int? CastToInt(this double? value)
    {
        return value.HasValue ? value.Value.CastToInt() : (int?)null;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int CastToInt(this decimal value)
    {
        // Also truncates toward zero, but throws OverflowException when the value lies outside the
        // int range.
        return (int)value;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static int? CastToInt(this decimal? value)
    {
        return value.HasValue ? value.Value.CastToInt() : (int?)null;
    }
}
