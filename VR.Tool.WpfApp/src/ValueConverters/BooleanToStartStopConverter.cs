/*
 * Turns a boolean into a localized Start or Stop caption for one-way bindings; ConvertBack always
 * throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Selvelix.WPF.Utils.Localization;

namespace VR.Tool.WpfApp.ValueConverters
{
    public class BooleanToStartStopConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or any non-boolean throws here rather than falling back, so the bound property
            // must be a bool.
            if (value is not bool boolValue)
            {
                throw new System.NotSupportedException($"value must be of type {typeof(bool)}");
            }

            // True yields the Stop text and false the Start text, and the translation is looked up
            // on each conversion rather than cached here.
            return boolValue ? TranslationManager.Instance.TranslationProvider.GetTranslation("Common_Stop") : TranslationManager.Instance.TranslationProvider.GetTranslation("Common_Start");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("This converter can be used only in one way mode");
        }
    }
}
