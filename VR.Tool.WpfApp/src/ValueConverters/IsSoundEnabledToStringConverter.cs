/*
 * Turns a bool into a localized sound-enabled or sound-disabled label. A null value passes through
 * as null, and any other value type raises an ArgumentException.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Selvelix.WPF.Utils.Localization;

namespace VR.Tool.WpfApp.ValueConverters;

[ValueConversion(typeof(bool), typeof(string))]
public class IsSoundEnabledToStringConverter : IValueConverter
{
    public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null) return null;

        if (value is bool boolean)
            return boolean ? TranslationManager.Instance.Translate("MyHeadset_SoundEnabled").ToString() : TranslationManager.Instance.Translate("MyHeadset_SoundDisabled").ToString();

        throw new ArgumentException($"Expected boolean argument, but recieved {value} of type {value.GetType()}.");
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Labels are not converted back to a bool.
        throw new NotImplementedException();
    }
}
