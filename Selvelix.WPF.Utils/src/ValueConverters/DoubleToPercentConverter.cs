using System;
using System.Windows;
using System.Windows.Data;

namespace Selvelix.WPF.Utils.ValueConverters;

/// <summary>
/// Coverts double value to percent string.
/// </summary>
[ValueConversion(typeof(double), typeof(string))]
public class DoubleToPercentConverter : IValueConverter
{
    /// <summary>
    /// Number of decimal places used in conversion.
    /// </summary>
    public int DecimalPlaces { get; set; }

    /// <inheritdoc/>
    public object? Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        double doubleValue;

        if (value is double doubleV)
        {
            doubleValue = doubleV;
        }
        else
        {
            return DependencyProperty.UnsetValue;
        }

        // 0.1234 with DecimalPlaces 1 gives 12.3, formatted as "12.3%".
        double valueToCalculate = doubleValue * 100;

        // Rounding uses banker's rounding by default, so 0.125 with 0 places gives 12 before
        // formatting.
        valueToCalculate = Math.Round(valueToCalculate, DecimalPlaces);

        // "F" formatting uses the current thread culture, not the binding's culture argument.
        string valueToReturn = valueToCalculate.ToString($"F{DecimalPlaces}");

        return valueToReturn + "%";
    }

    /// <summary>
    /// Not implemented.
    /// </summary>
    /// <param name="value"></param>
    /// <param name="targetType"></param>
    /// <param name="parameter"></param>
    /// <param name="culture"></param>
    /// <exception cref="NotImplementedException">Thrown every time.</exception>
    public object? ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
