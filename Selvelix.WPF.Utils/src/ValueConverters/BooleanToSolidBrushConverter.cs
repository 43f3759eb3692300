using System;
using System.Windows.Data;
using System.Windows.Media;

namespace Selvelix.WPF.Utils.ValueConverters;

/// <summary>
/// Coverts boolean value to SolidColorBrush.
/// </summary>
[ValueConversion(typeof(bool), typeof(SolidColorBrush))]
public class BooleanToSolidBrushConverter : IValueConverter
{
    /// <summary>
    /// <see cref="SolidColorBrush"/> returned when converting from true value.
    /// </summary>
    public SolidColorBrush? TrueBrush { get; set; }

    /// <summary>
    /// <see cref="SolidColorBrush"/> returned when converting from false value.
    /// </summary>
    public SolidColorBrush? FalseBrush { get; set; }

    /// <inheritdoc/>
    public object? Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        // Null or any non-bool value throws instead of falling back to a brush.
        var valueToConvert = value switch
        {
            bool boolValue => boolValue,
            _ => throw new NotSupportedException("Value must be of type bool")
        };

        // A brush left unassigned returns null, which clears the bound property.
        if (valueToConvert == false)
        {
            return FalseBrush;
        }
        else
        {
            return TrueBrush;
        }
    }

    /// <summary>
    /// Not supported.
    /// </summary>
    /// <param name="value">-</param>
    /// <param name="targetType">-</param>
    /// <param name="parameter">-</param>
    /// <param name="culture">-</param>
    /// <exception cref="NotSupportedException">Always thrown.</exception>
    public object? ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException($"This converter can be used only in one way");
    }
}
