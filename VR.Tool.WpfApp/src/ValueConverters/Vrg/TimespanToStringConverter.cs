/*
 * Formats a TimeSpan as a compact duration string that starts at its largest non-zero unit among
 * days, hours and minutes, with seconds always shown. ConvertBack throws, so the binding must be
 * one-way.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using VR.Tool.Common.Attributes;

namespace VR.Tool.WpfApp.ValueConverters.Vrg
{
    public class TimespanToStringConverter : IValueConverter
    {
        [InfinitusTool("TimeToStringConverter.ConvertTimeSpanToString")]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value == DependencyProperty.UnsetValue)
            {
                return DependencyProperty.UnsetValue;
            }

            if (value is TimeSpan == false)
            {
                throw new InvalidOperationException($"{nameof(value)} must be of type {typeof(TimeSpan)} but was of type {value.GetType()}");
            }

            TimeSpan timeSpan = (TimeSpan)value;

            string resultString = string.Empty;
            // Example: 1 h 2 min 3.456789 s takes the hours branch, giving 01h02m03s45, where ff
            // is the hundredths; the line after appends .789, the microsecond part.
            if (timeSpan.Days > 0)
            {
                resultString = timeSpan.ToString("dd\\dhh\\hmm\\mss\\sff");
            }
            else if (timeSpan.Hours > 0 )
            {
                resultString = timeSpan.ToString("hh\\hmm\\mss\\sff");
            }
            else if (timeSpan.Minutes > 0)
            {
                resultString = timeSpan.ToString("mm\\mss\\sff");
            }
            else
            {
                resultString = timeSpan.ToString("ss\\sff");
            }

            // Microseconds holds only the 0 to 999 part below the millisecond, padded to three
            // digits by D3.
            resultString += '.' + timeSpan.Microseconds.ToString("D3");

            return resultString;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("This converter can be used only in one way");
        }
    }
}
