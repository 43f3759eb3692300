using System;
using System.Windows;
using System.Windows.Data;

namespace Selvelix.WPF.Utils.ValueConverters;

/// <summary>Returns <see cref="Visibility.Visible"/> if all passed <see langword="value"/>s are <i>visible</i>. Return <see cref="Visibility.Collapsed"/> otherwise.</summary>
public class MultipleVisibilityToVisibilityConverter : IMultiValueConverter
{

    /// <summary>When <see langword="true"/> converter returns <see cref="Visibility.Visible"/> when some value is <i>not visible</i>.</summary>
    public bool Inverted { get; set; }

    /// <summary>
    /// Returns <see cref="Visibility.Visible"/> if all passed <paramref name="values"/> are <i>visible</i>.
    /// Returns <see cref="Visibility.Collapsed"/> otherwise.
    /// Returns <see cref="Visibility.Visible"/> if some passed value <b>is not</b> <i>visible</i> if <see cref="Inverted"/> is <see langword="true"/>.
    /// </summary>
    /// <param name="values"></param>
    /// <param name="targetType"></param>
    /// <param name="parameter"></param>
    /// <param name="culture"></param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException">Thrown when a value is not type of <see cref="Visibility"/>.</exception>
    public object? Convert(object?[] values, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        // Unset values from pending bindings are skipped, so all-unset or empty input counts as
        // visible.
        foreach (var value in values)
        {
            if (value != DependencyProperty.UnsetValue)
            {
                Visibility visibility;
                if (value is Visibility visibilityValue)
                {
                    visibility = visibilityValue;
                }
                else
                {
                    throw new InvalidOperationException($"{nameof(value)} must be of type {typeof(Visibility)} but was of type {value.GetType()} with value {value}");
                }
                if (visibility != Visibility.Visible)
                {
                    // Stops at the first value that is not visible; Hidden counts the same as
                    // Collapsed.
                    return Inverted ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }
        return Inverted ? Visibility.Collapsed : Visibility.Visible;
    }

    /// <inheritdoc />
    public object[]? ConvertBack(object? value, Type[] targetTypes, object? parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException("This converter can be used in one way only");
    }
}
