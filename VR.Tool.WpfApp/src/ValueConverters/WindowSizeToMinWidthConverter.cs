/*
 * Chooses a minimum width from the current window size. Below WindowSizeThreshold it returns
 * BellowThresholdMinWidth, and at or above it OverThresholdMinWidht, both as doubles. For example,
 * with a threshold of 1000, a size of 999.5 gives the below value and a size of 1000 gives the
 * over value. A non-double value raises an InvalidOperationException.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace VR.Tool.WpfApp.ValueConverters;
public class WindowSizeToMinWidthConverter : IValueConverter
{
    public int WindowSizeThreshold
    {
        get;
        set;
    }
    public int BellowThresholdMinWidth
    {
        get;
        set;
    }

    public int OverThresholdMinWidht
    {
        get;
        set;
    }
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if(value is not double currentSize)
        {
            throw new InvalidOperationException($"{nameof(value)} must be of " +
                $"type {typeof(double)} but was of type {value.GetType()} with " +
                $"value: {value}");
        }

        // The int result is cast to double so that the boxed value matches double-typed width
        // properties.
        return (double)(currentSize < WindowSizeThreshold ? BellowThresholdMinWidth : OverThresholdMinWidht);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
