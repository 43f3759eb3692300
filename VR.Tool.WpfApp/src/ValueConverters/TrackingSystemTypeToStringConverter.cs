/*
 * Converts a TrackingSystemType into its display text through
 * TrackingSystemTypeToStringHelper.GetTranslation, so these names come from the helper rather than
 * from keys kept here. A null value passes through as null, and any other value type raises an
 * ArgumentException. Only the forward direction is implemented.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using VR.Tool.Installer.Enums;
using VR.Tool.WpfApp.Helpers;

namespace VR.Tool.WpfApp.ValueConverters;

[ValueConversion(typeof(TrackingSystemType), typeof(string))]
public class TrackingSystemTypeToStringConverter : IValueConverter
{
    public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null)
        {
            return null;
        }

        if (value is TrackingSystemType trackingSystemType)
        {
            return TrackingSystemTypeToStringHelper.GetTranslation(trackingSystemType);
        }

        throw new ArgumentException($"Expected boolean argument, but recieved {value} of type {value.GetType()}.");
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
