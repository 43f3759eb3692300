/*
 * Looks up the power-option duration for a slider position and formats it as text. The first value
 * is the slider index as an int, and the second is a dictionary from index to TimeSpan. The
 * TimeSpan found is passed to TimeSpanToStringHelper for its display format.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using VR.Tool.WpfApp.Helpers;

namespace VR.Tool.WpfApp.ValueConverters;

public class PowerOptionsSliderConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if (values.Length != 2)
        {
            throw new ArgumentException("Invalid arguments");
        }

        // While either binding is unresolved or null, UnsetValue lets the target fall back to its
        // default value instead of failing the casts below.
        if (values[0] == DependencyProperty.UnsetValue
            || values[1] == DependencyProperty.UnsetValue)
        {
            return DependencyProperty.UnsetValue;
        }

        if (values[0] is null
            || values[1] is null)
        {
            return DependencyProperty.UnsetValue;
        }

        var index = (int)values[0];
        var timespanIndexMap = (Dictionary<int, TimeSpan>) values[1];

        // An index missing from the map throws KeyNotFoundException, so every slider position must
        // have an entry.
        var timespan = timespanIndexMap[index];
        return TimeSpanToStringHelper.GetTimeTextFormat(timespan);
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) =>
        throw new NotSupportedException($"This converter can be used in {nameof(System.Windows.Data.BindingMode.OneWay)} mode only");
}
