/*
 * Builds equality comparers that judge two objects by one projected value. Equals compares the
 * projections with Comparer<TProperty>.Default, and GetHashCode hashes the projection, with null
 * hashing to 0.
 */
using System;
using System.Collections.Generic;

namespace Selvelix.Common.Comparers;

public static class PropertyEqualityComparer
{
    public static PropertyEqualityComparer<TClass, TProperty> Create<TClass, TProperty>(
        Func<TClass, TProperty> getPropertyFunction
    )
    {
        return new PropertyEqualityComparer<TClass, TProperty>(getPropertyFunction);
    }
}

public class PropertyEqualityComparer<TClass, TProperty> : IEqualityComparer<TClass>
{
    private readonly Func<TClass, TProperty> _getPropertyFunction;
    private Comparer<TProperty> _comparer = Comparer<TProperty>.Default;

    public PropertyEqualityComparer(Func<TClass, TProperty> getPropertyFunction)
    {
        _getPropertyFunction = getPropertyFunction;
    }

    public bool Equals(TClass x, TClass y)
    {
        // Equality here means the ordering comparison returns 0, so TProperty needs IComparable or
        // IComparable<TProperty>; otherwise Comparer.Default throws ArgumentException for non-null
        // values.
        return _comparer.Compare(_getPropertyFunction(x), _getPropertyFunction(y)) == 0;
    }

    public int GetHashCode(TClass obj)
    {
        var value = _getPropertyFunction(obj);
        // A null projection hashes to 0, so all objects whose projection is null share one bucket.
        return value == null ? 0 : value.GetHashCode();
    }
}
