using System.Diagnostics.Contracts;

namespace Selvelix.Common.Extensions;

public static class EnumerableRandomExtensions
{
    /// <summary>
    /// One shared Random instance for all callers; System.Random instance methods are not
    /// documented as thread-safe.
    /// </summary>
    private static readonly Random _rnd = new();

    /// <summary>
    /// Selects random set of items from sequence.
    /// </summary>
    /// <typeparam name="T">The type of the elements of source.</typeparam>
    /// <param name="input">An IEnumerable to pick random from.</param>
    [Pure]
    public static IEnumerable<T> SelectRandom<T>(this IEnumerable<T> input)
    {
        Guard.IsNotNull(input);

        // Random.Next's upper bound is exclusive, so the count is between 1 and Count-1: the full
        // set is never returned, and a one-element input yields Next(1,1)=1 item.
        return input.Any() ? input.OrderBy(_ => _rnd.NextDouble()).Take(_rnd.Next(1, input.Count())) : Enumerable.Empty<T>();
    }

    /// <summary>
    /// Selects random set of items from an array.
    /// </summary>
    /// <typeparam name="T">The type of an array.</typeparam>
    /// <param name="input">An array to pick random from.</param>
    [Pure]
    public static T[] SelectRandom<T>(this T[] input)
    {
        Guard.IsNotNull(input);

        // Same bounds as the sequence overload: 1 to Length-1 items, and a single-element array
        // returns that one element.
        return input.Length != 0 ? input.OrderBy(_ => _rnd.NextDouble()).Take(_rnd.Next(1, input.Length)).ToArray() : Array.Empty<T>();
    }

    /// <summary>
    /// Selects a random item of sequence.
    /// </summary>
    /// <typeparam name="T">The type of the elements of source.</typeparam>
    /// <param name="input">An IEnumerable to pick random from.</param>
    [Pure]
    public static T SelectSingleRandom<T>(this IEnumerable<T> input)
    {
        Guard.IsNotNull(input);

        // An empty input gives default(T), which cannot be told apart from a real default element.
        return input.Any() ? input.OrderBy(_ => _rnd.NextDouble()).FirstOrDefault() : default;
    }

    /// <summary>
    /// Selects a random item of an array.
    /// </summary>
    /// <typeparam name="T">The type of an array.</typeparam>
    /// <param name="input">An array to pick random from.</param>
    [Pure]
    public static T SelectSingleRandom<T>(this T[] input)
    {
        Guard.IsNotNull(input);

        // Next(0, Length) covers every index because the upper bound is exclusive.
        return input.Length != 0 ? input[_rnd.Next(0, input.Length)] : default;
    }
}
