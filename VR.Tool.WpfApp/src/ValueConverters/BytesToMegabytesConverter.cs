/*
 * Formats a byte count held in a long as whole megabytes followed by a localized unit suffix, for
 * one-way display.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Selvelix.WPF.Utils.Localization;

namespace VR.Tool.WpfApp.ValueConverters
{
    [ValueConversionAttribute(typeof(long), typeof(string))]
    public class BytesToMegabytesConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null is returned as is, so an unset source yields no text.
            if (value == null)
            {
                return value;
            }

            // Only a boxed long matches; an int or double source reaches the throw below.
            if(value is long longValue)
            {
                // Each division by 1024 truncates, so 1,572,864 bytes shows 1 and 500,000 bytes
                // shows 0.
                return  $"{longValue / 1024 / 1024} {TranslationManager.Instance.Translate("Common_MegabytesShortcut")}"; 
            }

            throw new System.ArgumentException($"Expected long type argument, but recieved {value} of type {value.GetType()}.");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
