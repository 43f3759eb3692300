/*
 * Picks the name to show for a RunningApplicationInfo. It uses the product name when that is set,
 * otherwise the file name from the executable path, and otherwise an empty string. UnsetValue
 * passes through unchanged, and any other type raises InvalidOperationException.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Data;
using VR.Tool.Core.Models;

namespace VR.Tool.WpfApp.ValueConverters
{
    public class RunningApplicationInfoToApplicationNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == DependencyProperty.UnsetValue)
            {
                return DependencyProperty.UnsetValue;
            }

            if (value is not RunningApplicationInfo runningApplication)
            {
                throw new InvalidOperationException($"{nameof(value)} must be of type {typeof(RunningApplicationInfo)} but was of type {value.GetType()}");
            }

            // When both fields are null or empty, this returns an empty string and skips the path
            // lookup.
            if(string.IsNullOrEmpty(runningApplication.Executable)
                && string.IsNullOrEmpty(runningApplication.ProductName))
            {
                return String.Empty;
            }

            if (!string.IsNullOrEmpty(runningApplication.ProductName))
            {
                return runningApplication.ProductName;
            }
            
            // Only the last path segment is kept, so "Tools\\Viewer.exe" becomes "Viewer.exe".
            // This line is reached only when ProductName is null or empty and Executable is not.
            return Path.GetFileName(runningApplication.Executable);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException($"This converter can be used only in one way");
    }
}
