/*
 * Enum utilities. They list values, find the minimum and maximum, step to the next or previous
 * value, and build EnumItem lists sorted by order. Each item's group, name, description and order
 * come from the GetGroup, GetName, GetDescription and GetOrder extensions. ChildEnumList keeps
 * only the values whose group equals a given parent enum value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selvelix.Common.Development;

namespace Selvelix.Common.Enums;

public static class EnumHelper
{
    public static TEnum[] GetValues<TEnum>() where TEnum : struct, Enum
    {
        // Enum.GetValues sorts values by their unsigned underlying magnitude, not by declaration
        // order, so GetNext and GetPrevious step in that order; with A = 2 and B = 1, GetNext(B)
        // is A.
        return (TEnum[])Enum.GetValues(typeof(TEnum));
    }

    public static TEnum GetMinimum<TEnum>()
    {
        // Min and Max compare boxed Enum values through IComparable; TEnum is unconstrained here,
        // so a non-enum type makes Enum.GetValues throw ArgumentException.
        return Enum.GetValues(typeof(TEnum)).Cast<Enum>().Min().Cast<TEnum>();
    }

    public static TEnum GetMaximum<TEnum>()
    {
        return Enum.GetValues(typeof(TEnum)).Cast<Enum>().Max().Cast<TEnum>();
    }

    public static TEnum GetNext<TEnum>(TEnum value) where TEnum : struct, Enum
    {
        TEnum[] valuesList = GetValues<TEnum>();
        int index = Array.IndexOf(valuesList, value);

        // -1 means the value is not a listed member, for example a flags combination or a number
        // cast to the enum.
        if (index == -1)
            throw new IndexOutOfRangeException("Value is not from defined enum values.");

        index++;

        // With values {A, B, C}, GetNext(C) moves the index to 3, which equals Length, so it
        // throws.
        if (index >= valuesList.Length)
            throw new IndexOutOfRangeException(
                "Unable to get next enum value. Maximum value was already reached."
            );

        return valuesList[index];
    }

    public static TEnum GetPrevious<TEnum>(TEnum value)
        where TEnum : struct, Enum
    {
        TEnum[] valuesList = GetValues<TEnum>();
        int index = Array.IndexOf(valuesList, value);

        if (index == -1)
            throw new IndexOutOfRangeException("Value is not from defined enum values.");

        index--;

        // GetPrevious of the first listed value moves the index to -1 and throws.
        if (index < 0)
            throw new IndexOutOfRangeException(
                "Unable to get next enum value. Minimum value was already reached."
            );

        return valuesList[index];
    }

    public static IEnumerable<EnumItem<TEnum>> EnumList<TEnum>()
        where TEnum : Enum
    {
        var list = new List<EnumItem<TEnum>>();

        // ReSharper disable once LoopCanBeConvertedToQuery
        var items = Enum.GetValues(typeof(TEnum)).OfType<TEnum>();

        foreach (TEnum currentEnum in items)
        {
            // Boxing to Enum lets the non-generic extension methods be called on a generic TEnum.
            Enum currentEnumItem = currentEnum;

            var currentItem = new EnumItem<TEnum>
            {
                Value = currentEnum,
                Group = currentEnumItem.GetGroup(),
                Name = currentEnumItem.GetName(),
                Description = currentEnumItem.GetDescription(),
                Order = currentEnumItem.GetOrder()
            };

            list.Add(currentItem);
        }

        // OrderBy is stable, so values with equal Order keep their GetValues order; the sort runs
        // only when the result is enumerated.
        return list.OrderBy(e => e.Order);
    }

    public static IEnumerable<EnumItem<TEnum>> ChildEnumList<TEnum>(Enum parentEnum)
        where TEnum : Enum
    {
        Guard.IsNotNull(parentEnum);

        // The constraint already demands an Enum, so this check only rejects TEnum being
        // System.Enum itself.
        if (!typeof(TEnum).IsEnum)
            throw new ArgumentException($"'{typeof(TEnum)}' must be an enumerated type.");

        var list = new List<EnumItem<TEnum>>();
        var values = Enum.GetValues(typeof(TEnum)).OfType<TEnum>();

        foreach (TEnum currentEnum in values)
        {
            Enum currentEnumItem = currentEnum;

            // Enum.Equals matches type and value together, so a group from another enum type with
            // the same number does not match, and a null group never matches.
            if (!parentEnum.Equals(currentEnumItem.GetGroup()))
                continue;

            var currentItem = new EnumItem<TEnum>
            {
                Value = currentEnum,
                Group = currentEnumItem.GetGroup(),
                Name = currentEnumItem.GetName(),
                Description = currentEnumItem.GetDescription(),
                Order = currentEnumItem.GetOrder()
            };

            list.Add(currentItem);
        }

        return list.OrderBy(e => e.Order);
    }

    public static TEnum[] GetSupportedValuesInRange<TEnum>(int minimum, int maximum)
    {
        var list = new List<TEnum>();

        // Casts every integer from minimum to maximum inclusive, including numbers with no named
        // member; minimum above maximum gives an empty array.
        for (int i = minimum; i <= maximum; i++)
        {
            // Unboxing the int succeeds only when TEnum is int or an enum backed by int; any other
            // type throws InvalidCastException.
            var currentEnum = (TEnum)(object)i;
            list.Add(currentEnum);
        }

        return list.ToArray();
    }
}
