namespace Selvelix.Common.Extensions;

public static class ListExtensions
{
    /// <summary>
    /// Applies the changes to the item of the collection.
    /// </summary>
    /// <typeparam name="TSource">The type of the item of this collection.</typeparam>
    /// <param name="source">The list to be modified.</param>
    /// <param name="index">The index of the item to be modified.</param>
    /// <param name="function">The function which determine the way to modify the item.</param>
    public static void ModifyItem<TSource>(this List<TSource> source, int index, Func<TSource, TSource> function)
    {
        Guard.IsNotNull(source);
        Guard.IsNotNull(function);

        // An index out of range throws ArgumentOutOfRangeException; the new value replaces the
        // item in place.
        source[index] = function(source[index]);
    }

    public static void ModifyLastItem<TSource>(this List<TSource> source, Func<TSource, TSource> function)
    {
        Guard.IsNotNull(source);
        Guard.IsNotNull(function);

        // An empty list gives index -1, which throws ArgumentOutOfRangeException.
        var index = source.Count - 1;
        source[index] = function(source[index]);
    }

    public static void ReplaceItem<TSource>(this List<TSource> source, TSource oldItem, TSource newItem)
    {
        Guard.IsNotNull(source);

        // Only the first equal item is replaced; a missing oldItem gives index -1, which throws.
        var index = source.IndexOf(oldItem);
        source.ModifyItem(index, _ => newItem);
    }
}
