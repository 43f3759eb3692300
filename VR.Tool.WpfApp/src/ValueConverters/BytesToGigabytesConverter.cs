/*
 * Formats a byte count held in a long as whole gigabytes followed by a localized unit suffix, for
 * one-way display.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Selvelix.WPF.Utils.Localization;

namespace VR.Tool.WpfApp.ValueConverters
{
    [ValueConversionAttribute(typeof(long), typeof(string))]
    public class BytesToGigabytesConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null passes through unchanged, so an unset source shows nothing instead of throwing.
            if (value == null)
            {
                return value;
            }

            // Only a boxed long matches, so an int source reaches the throw below; the source must
            // be exactly long.
            if (value is long longValue)
            {
                // Integer division truncates: 1,610,612,736 bytes gives 1, and anything under
                // 1,073,741,824 gives 0.
                return  $"{longValue / 1024 / 1024 / 1024} {TranslationManager.Instance.Translate("Common_GigabytesShortcut")}"; 
            }

            throw new ArgumentException($"Expected long type argument, but recieved {value} of type {value.GetType()}.");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
