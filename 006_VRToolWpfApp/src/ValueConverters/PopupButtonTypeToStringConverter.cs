using System;
using System.Globalization;
using System.Windows.Data;
using VR.Tool.Common.Enums;
using Selvelix.WPF.Utils.Localization;

namespace VR.Tool.WpfApp.ValueConverters;

/// <summary>
/// Maps each popup button kind to its translated caption.
/// </summary>
[ValueConversion(typeof(PopupButtonType), typeof(string))]
public class PopupButtonTypeToStringConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null)
        {
            // A null source gives an empty caption instead of null, so the button shows no text.
            return string.Empty;
        }

        if (value is PopupButtonType type)
        {
            return type switch
            {
                PopupButtonType.OK => TranslationManager.Instance.Translate("PopupText_OK"),
                PopupButtonType.YES => TranslationManager.Instance.Translate("PopupText_Yes"),
                PopupButtonType.NO => TranslationManager.Instance.Translate("PopupText_No"),
                PopupButtonType.CANCEL => TranslationManager.Instance.Translate("PopupText_Cancel"),
                PopupButtonType.NEXT => TranslationManager.Instance.Translate("PopupText_Next"),
                PopupButtonType.SKIP => TranslationManager.Instance.Translate("PopupText_Skip"),
                PopupButtonType.UPDATE => TranslationManager.Instance.Translate("PopupText_Update"),
                PopupButtonType.EXTRACT => TranslationManager.Instance.Translate("PopupText_Extract"),
                PopupButtonType.START => TranslationManager.Instance.Translate("PopupText_Start"),
                _ => throw new InvalidOperationException($"Unknown {nameof(PopupButtonType)} value: {value}")
            };
        }

        // Reached only for a non-null value of another type.
        throw new ArgumentException($"Expected value of type {nameof(PopupButtonType)} but recieved {value} of type {value.GetType()}");
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
