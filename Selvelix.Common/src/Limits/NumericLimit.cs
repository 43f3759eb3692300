/*
 * Maps each built-in numeric CLR type to its minimum and maximum, boxed as object so one record
 * type covers them all; callers look the limits up by Type.
 */
namespace Selvelix.Common.Limits;

/// <summary>
/// The lowest and highest value of a numeric CLR type.
/// </summary>
public sealed record NumericLimit(object Minimum, object Maximum)
{
    /// <summary>
    /// Only the eleven listed types have entries, so a lookup for others such as char finds none;
    /// boxed values unbox only as their exact type.
    /// </summary>
    public static IReadOnlyDictionary<Type, NumericLimit> ByClrType { get; } = new Dictionary<Type, NumericLimit>
    {
        [typeof(byte)] = new(byte.MinValue, byte.MaxValue),
        [typeof(sbyte)] = new(sbyte.MinValue, sbyte.MaxValue),
        [typeof(short)] = new(short.MinValue, short.MaxValue),
        [typeof(ushort)] = new(ushort.MinValue, ushort.MaxValue),
        [typeof(int)] = new(int.MinValue, int.MaxValue),
        [typeof(uint)] = new(uint.MinValue, uint.MaxValue),
        [typeof(long)] = new(long.MinValue, long.MaxValue),
        [typeof(ulong)] = new(ulong.MinValue, ulong.MaxValue),
        [typeof(float)] = new(float.MinValue, float.MaxValue),
        [typeof(double)] = new(double.MinValue, double.MaxValue),
        [typeof(decimal)] = new(decimal.MinValue, decimal.MaxValue),
    };
}
