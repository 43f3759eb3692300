/*
 * Shows or collapses an element depending on whether a window dimension exceeds a threshold set on
 * the converter's properties.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace VR.Tool.WpfApp.ValueConverters
{
    public class WindowSizeToVisibilityConverter : IValueConverter
    {
        public int VisibilityThreshold { get; set; }
        public bool Inverted{ get; set; }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is double actualValue))
            {
                throw new ArgumentException($"{nameof(value)} was expected to be of type {typeof(double)} but was of type {value.GetType()}");
            }

            // Example: with VisibilityThreshold 800, a width of 900 gives Collapsed and 800 or
            // less gives Visible; Inverted swaps the two. The threshold defaults to 0, so any
            // positive size counts as above it.
            if (actualValue > VisibilityThreshold)
            {
                return Inverted ? Visibility.Visible : Visibility.Collapsed;
            }
            else
            {
                return Inverted ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("This converter can be used only in one way");
        }
    }
}
