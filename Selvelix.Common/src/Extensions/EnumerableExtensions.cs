using System.Diagnostics.Contracts;

namespace Selvelix.Common.Extensions;

public static class EnumerableExtensions
{
    /// <summary>
    /// Indicates whether the collection is empty.
    /// </summary>
    /// <typeparam name="TSource">The type of the elements of source.</typeparam>
    /// <param name="source">An IEnumerable to check for emptiness.</param>
    [Pure]
    public static bool IsEmpty<TSource>(this IEnumerable<TSource> source)
    {
        Guard.IsNotNull(source);

        // Any() may start an enumeration of source, so a lazy or one-shot sequence can be consumed
        // by this check.
        return !source.Any();
    }

    /// <summary>
    /// Returns the elements of the specified sequence or the empty collection if the sequence is null.
    /// </summary>
    /// <typeparam name="TSource">The type of the elements of source.</typeparam>
    /// <param name="source">The collection to return the empty collection from.</param>
    [Pure]
    public static IEnumerable<TSource> DefaultIfNull<TSource>(this IEnumerable<TSource>? source)
    {
        if (source == null) {
            return Enumerable.Empty<TSource>();
        }

        return source;
    }

    /// <summary>
    /// Computes the sum of a sequence of System.TimeSpan values that are obtained by invoking a transform function on each element of the input sequence.
    /// </summary>
    /// <typeparam name="TSource">The type of the elements of source.</typeparam>
    /// <param name="source">An IEnumerable of values that are used to calculate a sum.</param>
    /// <param name="selector">A transform function to apply to each element.</param>
    [Pure]
    public static TimeSpan Sum<TSource>(this IEnumerable<TSource> source, Func<TSource, TimeSpan> selector)
    {
        Guard.IsNotNull(source);

        // Empty source gives TimeSpan.Zero; TimeSpan addition throws OverflowException if the
        // running total passes TimeSpan.MaxValue.
        return source.Select(selector).Aggregate(TimeSpan.Zero, (t1, t2) => t1 + t2);
    }

    /// <summary>
    /// Computes the sum of a sequence of nullable System.TimeSpan values that are obtained by invoking a transform function on each element of the input sequence.
    /// </summary>
    /// <typeparam name="TSource">The type of the elements of source.</typeparam>
    /// <param name="source">An IEnumerable of values that are used to calculate a sum.</param>
    /// <param name="selector">A transform function to apply to each element.</param>
    [Pure]
    public static TimeSpan Sum<TSource>(this IEnumerable<TSource> source, Func<TSource, TimeSpan?> selector)
    {
        Guard.IsNotNull(source);

        // Null selector results are skipped rather than treated as zero, so a source where every
        // value is null sums to TimeSpan.Zero.
        return source.Select(selector).Where(t => t.HasValue).Aggregate(TimeSpan.Zero, (t1, t2) => t1 + t2!.Value);
    }

    /// <summary>
    /// Returns the second element of a sequence.
    /// </summary>
    /// <typeparam name="TSource">The type of the elements of source.</typeparam>
    /// <param name="source">An IEnumerable to return the second element of.</param>
    [Pure]
    public static TSource Second<TSource>(this IEnumerable<TSource> source)
    {
        Guard.IsNotNull(source);

        // Throws InvalidOperationException when source has fewer than two elements.
        return source.Skip(1).First();
    }

    /// <summary>
    /// Transforms the specified collection into an IEnumerable of (<typeparamref name="TItem"/>; <typeparamref name="TSource"/>) tuple array.
    /// Each item of returned collection is a tuple of an item from <paramref name="source"/> and a source collection for this item.
    /// </summary>
    /// <typeparam name="TSource">The type of the elements of source.</typeparam>
    /// <typeparam name="TItem">The type of the elements of the source collection of <typeparamref name="TSource"/>.</typeparam>
    /// <param name="source">The collection to be transformed.</param>
    /// <param name="itemSelector">A transform function to get a source collection for each item of the specifies collection.</param>
    [Pure]
    public static IEnumerable<(TItem Item, TSource Source)> UngroupBy<TSource, TItem>(
        this IEnumerable<TSource> source,
        Func<TSource, IEnumerable<TItem>> itemSelector)
    {
        Guard.IsNotNull(source);

        // Deferred: the null guard and itemSelector only run once the result is enumerated. Each
        // inner item is paired with its owning source element, e.g. A:[1,2] gives (1,A),(2,A).
        foreach (var i in source) {
            foreach (var j in itemSelector(i))
                yield return (j, i);
        }
    }

    /// <summary>
    /// Transforms the specified collection to a group collection.
    /// Each item of returned collection is a tuple of an item from <paramref name="source"/> and an array of items of <paramref name="source"/> which comprise this item.
    /// </summary>
    /// <typeparam name="TSource">The type of the elements of source.</typeparam>
    /// <typeparam name="TItem">The type of the elements of the source collection of <typeparamref name="TSource"/>.</typeparam>
    /// <param name="source">The collection to be transformed.</param>
    /// <param name="itemSelector">A transform function to get a source collection for each item of the specifies collection.</param>
    [Pure]
    public static IEnumerable<(TItem Item, TSource[] Source)> Regroup<TSource, TItem>(
        this IEnumerable<TSource> source,
        Func<TSource, IEnumerable<TItem>> itemSelector)
    {
        Guard.IsNotNull(source);

        // Groups by item using default equality, so an item reached from several sources lists all
        // of them, e.g. A:[1], B:[1,2] gives (1,[A,B]),(2,[B]).
        return source.UngroupBy(itemSelector).GroupBy(i => i.Item)
            .Select(g => (g.Key, g.Select(i => i.Source).ToArray()));
    }

    /// <summary>
    /// Performs the specified async action on each element of <paramref name="source"/>.
    /// </summary>
    /// <typeparam name="TSource">The type of the elements of source.</typeparam>
    /// <param name="source">A sequence of values to perform an action on.</param>
    /// <param name="action">The action to perform on each element of the sequence.</param>
    /// <param name="throwAtFirstException">Indicates whether processing must stop once an exception is thrown.</param>
    /// <returns>A task that represents async processing.</returns>
    /// <exception cref="AggregateException">Thrown when <paramref name="throwAtFirstException"/> is <c>false</c> and one or multiple actions throw an exception.</exception>
    public static async Task ForEachAsync<TSource>(this IEnumerable<TSource> source, Func<TSource, Task> action, bool throwAtFirstException = true)
    {
        Guard.IsNotNull(source);
        Guard.IsNotNull(action);

        var exceptions = new List<Exception>();

        // Actions run one after another, never concurrently; each await finishes before the next
        // item starts.
        foreach (var item in source) {
            try {
                await action(item).ConfigureAwait(false);
            }
            catch (Exception e) {
                if (throwAtFirstException)
                    throw;
                else
                    exceptions.Add(e);
            }
        }

        // Only reached when throwAtFirstException is false; every item is attempted before the
        // collected failures are thrown together.
        if (exceptions.Any())
            throw new AggregateException(exceptions);
    }

    [Pure]
    public static IEnumerable<T> ForEach<T>(this IEnumerable<T> source, Action<T> action)
    {
        // The action runs immediately, not lazily, and the same source is returned so calls can be
        // chained; source is enumerated again by later consumers.
        return For(source, _ => true, action);
    }

    [Pure]
    public static IEnumerable<TSource> For<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate, Action<TSource> action)
    {
        Guard.IsNotNull(source);
        Guard.IsNotNull(predicate);
        Guard.IsNotNull(action);

        foreach (var item in source) {
            if (predicate(item)) {
                action(item);
            }
        }

        return source;
    }

    [Pure]
    public static TSource MaxBy<TSource, TTarget>(this IEnumerable<TSource> source, Func<TSource, TTarget> selector)
        where TTarget : IComparable<TTarget>
    {
        Guard.IsNotNull(source);
        Guard.IsNotNull(selector);

        // Empty source throws InvalidOperationException from First(). The source is enumerated
        // more than once, so it should be re-enumerable.
        var result = source.First();
        var maxValue = selector(source.First());
        var first = true;

        foreach (var item in source) {
            if (first)
                first = false;
            else {
                // Strict greater-than keeps the earliest element on ties, e.g. values 3,5,5 return
                // the first 5.
                if (selector(item).CompareTo(maxValue) > 0) {
                    result = item;
                    maxValue = selector(item);
                }
            }
        }

        return result;
    }

    [Pure]
    public static TSource MinBy<TSource, TTarget>(this IEnumerable<TSource> source, Func<TSource, TTarget> selector)
        where TTarget : IComparable<TTarget>
    {
        Guard.IsNotNull(source);
        Guard.IsNotNull(selector);

        var result = source.First();
        var minValue = selector(source.First());
        var first = true;

        foreach (var item in source) {
            if (first)
                first = false;
            else {
                // Strict less-than keeps the earliest element on ties.
                if (selector(item).CompareTo(minValue) < 0) {
                    result = item;
                    minValue = selector(item);
                }
            }
        }

        return result;
    }
}
