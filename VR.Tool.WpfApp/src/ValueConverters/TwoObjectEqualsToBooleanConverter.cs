/*
 * Reports as a boxed bool whether two bound values are equal. It needs exactly two values, and if
 * either is null the result is UnsetValue, so the target falls back to its default instead of
 * showing false.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace VR.Tool.WpfApp.ValueConverters;
public class TwoObjectEqualsToBooleanConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if(values.Length != 2)
        {
            throw new ArgumentException("Use exactly 2 values");
        }

        if(values.Any(value => value == null))
        {
            return DependencyProperty.UnsetValue;
        }
        // This uses the first value's Equals override, so a boxed 3 and a boxed 3.0 compare as
        // false.
        return values[0].Equals(values[1]);
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
