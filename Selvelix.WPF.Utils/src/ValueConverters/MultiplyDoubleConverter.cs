/*
 * Multiplies a bound double by a factor given as the converter parameter and divides by it on the
 * way back. The parameter can be a double or an invariant-culture numeric string. Input that
 * cannot be read yields UnsetValue.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Selvelix.WPF.Utils.ValueConverters;

[ValueConversion(typeof(double), typeof(double))]
public class MultiplyDoubleConverter : IValueConverter
{
    public int DecimalPlaces { get; set; }

    public object? Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        if (value is double doubleVal)
        {
            double multiplier;

            if (parameter is double doubleParam)
            {
                multiplier = doubleParam;
            }
            else if (parameter is string stringParam && double.TryParse(stringParam, NumberStyles.Any, CultureInfo.InvariantCulture, out multiplier))
            {
            }
            else
            {
                return DependencyProperty.UnsetValue;
            }

            var outDouble = doubleVal * multiplier;

            // Only Convert rounds. For example, 0.1234 with parameter "100" and DecimalPlaces 1
            // gives 12.34, rounded to 12.3. ConvertBack returns the unrounded quotient.
            outDouble = Math.Round(outDouble, DecimalPlaces);

            return outDouble;
        }

        return DependencyProperty.UnsetValue;
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        // The back value is parsed with the current culture, unlike the parameter, so "12,5" reads
        // as 12.5 only under a culture whose decimal separator is a comma.
        if (double.TryParse(value!.ToString(), out var doubleValue))
        {
            double multiplier;

            if (parameter is double doubleParam)
            {
                multiplier = doubleParam;
            }
            else if (parameter is string stringParam && double.TryParse(stringParam, NumberStyles.Any, CultureInfo.InvariantCulture, out multiplier))
            {
            }
            else
            {
                return DependencyProperty.UnsetValue;
            }

            // A zero multiplier yields infinity or NaN, not an exception.
            return doubleValue / multiplier;
        }
        else
        {
            return DependencyProperty.UnsetValue;
        }
    }
}
