/*
 * Walks two object graphs in parallel and returns the values that differ, each tagged with a
 * dotted property path. The recursive comparer checks nulls, then runtime types, then simple
 * values, then sequences, and finally the public properties the two types share. One Context is
 * shared by the whole recursion. A property name is pushed before descending into that property
 * and popped after, so each Diff records the path at the depth where it was found.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Selvelix.Common.Extensions;

namespace Selvelix.Common.Helpers;

public static class DiffHelper
{
    /// <summary>
    /// With ignoreDifferentTypes set, objects of different runtime types are still compared through
    /// their same-named properties. Without it, a type mismatch at any depth contributes no diffs
    /// for that branch.
    /// </summary>
    public static IEnumerable<IDiff> CompareObjects<TTypeA, TTypeB>(TTypeA a, TTypeB b,
        bool ignoreDifferentTypes = false)
    {
        return CompareObjectsInternally(new Context(), a, b, ignoreDifferentTypes);
    }

    private static IEnumerable<IDiff> CompareObjectsInternally(Context context, object valueA, object valueB,
        bool ignoreDifferentTypes = false)
    {
        if (valueA == null && valueB == null)
        {
            return Enumerable.Empty<IDiff>();
        }

        // When exactly one side is null, a single diff is reported at the current path, with the
        // null kept as A or B.
        if (valueA == null && valueB != null)
        {
            return new[] { new Diff(context.CurrentPath, valueA, valueB) };
        }

        if (valueA != null && valueB == null)
        {
            return new[] { new Diff(context.CurrentPath, valueA, valueB) };
        }

        var typeA = valueA.GetType();
        var typeB = valueB.GetType();

        // Mismatched types with the flag off yield an empty result, not a diff.
        if (!ignoreDifferentTypes && typeA != typeB)
        {
            return Enumerable.Empty<IDiff>();
        }

        // Types that the IsSimpleType extension accepts are compared with Equals on the boxed
        // values, and are not descended into.
        if (typeA.IsSimpleType())
        {
            if (!valueA.Equals(valueB))
            {
                return new[] { new Diff(context.CurrentPath, valueA, valueB) };
            }

            return Enumerable.Empty<IDiff>();
        }

        // Sequences are compared element by element in order. No name is pushed for an element, so
        // element diffs carry the path of the sequence itself.
        if (valueA is IEnumerable enumerableA)
        {
            var resultDiffs = new List<IDiff>();

            var enumerableB = (IEnumerable)valueB;

            var enumeratorA = enumerableA.GetEnumerator();
            var enumeratorB = enumerableB.GetEnumerator();

            var hasA = enumeratorA.MoveNext();
            var hasB = enumeratorB.MoveNext();
            while (hasA && hasB)
            {
                var diffs = CompareObjectsInternally(context, enumeratorA.Current, enumeratorB.Current,
                    ignoreDifferentTypes);
                resultDiffs.AddRange(diffs);
                hasA = enumeratorA.MoveNext();
                hasB = enumeratorB.MoveNext();
            }

            // If the lengths differ, any element diffs found so far are discarded and the two
            // whole sequences are reported as one diff. For example, [1,2] against [1,3,4] gives
            // one diff holding both lists, not a diff for 2 vs 3.
            if (hasA || hasB)
            {
                return new[] { new Diff(context.CurrentPath, valueA, valueB) };
            }

            if (resultDiffs.Any())
            {
                return resultDiffs;
            }

            return Enumerable.Empty<IDiff>();
        }

        var resultDifferences = new List<IDiff>();

        var propertiesA = typeA.GetProperties();
        var propertiesB = typeB.GetProperties();

        // Joining by name keeps only properties present on both types. A property that exists on
        // one side only is never compared.
        var properties = propertiesA.Join(propertiesB, a => a.Name, b => b.Name,
            (a, b) => new
            {
                PropertyName = a.Name,
                ATypeProperty = a,
                BTypeProperty = b
            });

        foreach (var property in properties)
        {
            // Visit and Leave bracket the recursive call so that the path names this property
            // while its value is being compared.
            context.Visit(property.PropertyName);
            var diff = CompareObjectsInternally(context, property.ATypeProperty.GetValue(valueA),
                property.BTypeProperty.GetValue(valueB), ignoreDifferentTypes);
            context.Leave();

            resultDifferences.AddRange(diff);
        }

        return resultDifferences;
    }

    /// <summary>
    /// Immutable record of one difference: the dotted path and the two differing values. ToString
    /// renders it as "path: A, B".
    /// </summary>
    private class Diff : IDiff
    {
        public Diff(string propertyName, object a, object b)
        {
            PropertyName = propertyName;
            A = a;
            B = b;
        }

        public string PropertyName { get; }
        public object A { get; }
        public object B { get; }

        public override string ToString()
        {
            return $"{PropertyName}: {A}, {B}";
        }
    }

    private class Context
    {
        private readonly Stack<string> _visitedProperties = new();

        /// <summary>
        /// A Stack enumerates from the top, so Reverse restores root-to-leaf order. For example,
        /// pushing Address and then City yields "Address.City". At the root the path is empty.
        /// </summary>
        public string CurrentPath => string.Join(".", _visitedProperties.Reverse().ToArray());

        public void Visit(string propertyName)
        {
            _visitedProperties.Push(propertyName);
        }

        public void Leave()
        {
            _visitedProperties.Pop();
        }
    }
}
