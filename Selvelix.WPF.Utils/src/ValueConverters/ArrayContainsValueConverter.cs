/*
 * One-way converter that reports whether the bound value equals any element of an array passed as
 * the converter parameter.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Selvelix.WPF.Utils.ValueConverters;

/// <summary>Checks if value is in provided in <see cref="ConverterParameter"/> array.</summary>
[ValueConversion(typeof(object), typeof(bool))]
public class ArrayContainsValueConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        // An unset value or parameter comes back as UnsetValue instead of being treated as absent
        // from the array.
        if (value == DependencyProperty.UnsetValue || parameter == DependencyProperty.UnsetValue)
            return DependencyProperty.UnsetValue;

        if (parameter is not Array array)
            throw new ArgumentException($"{nameof(parameter)} has to be of type {typeof(Array)}");

        foreach (var obj in array)
        {
            // The element's own Equals decides a match, so null elements are skipped, and boxed
            // numbers of different types, such as 1 and 1L, do not match.
            if (obj is not null && obj.Equals(value))
                return true;
        }

        return false;
    }

    /// <inheritdoc />
    /// <exception cref="NotSupportedException">Always</exception>
    public object? ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException($"{nameof(ArrayContainsValueConverter)} can be used in one way only");
    }
}
