/*
 * Maps a PopupButtonType to the localized caption shown on a popup button. Each button type with a
 * caption of its own has its own translation key, and None gives an empty string. Any value that
 * is not a PopupButtonType raises an ArgumentException.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using VR.Tool.Common.Enums;
using Selvelix.WPF.Utils.Localization;

namespace VR.Tool.WpfApp.ValueConverters;

[ValueConversion(typeof(PopupButtonType), typeof(string))]
public class PopupButtonTypeToStringConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Null gives an empty string rather than null, the same as None, so a missing button type
        // shows no caption.
        if (value == null)
        {
            return string.Empty;
        }

        if (value is PopupButtonType type)
        {
            return type switch
            {
                PopupButtonType.Ok => TranslationManager.Instance.Translate("PopupText_OK"),
                PopupButtonType.Yes => TranslationManager.Instance.Translate("PopupText_Yes"),
                PopupButtonType.No => TranslationManager.Instance.Translate("PopupText_No"),
                PopupButtonType.Cancel => TranslationManager.Instance.Translate("PopupText_Cancel"),
                PopupButtonType.Next => TranslationManager.Instance.Translate("PopupText_Next"),
                PopupButtonType.Skip => TranslationManager.Instance.Translate("PopupText_Skip"),
                PopupButtonType.Update => TranslationManager.Instance.Translate("PopupText_Update"),
                PopupButtonType.Extract => TranslationManager.Instance.Translate("PopupText_Extract"),
                PopupButtonType.Start => TranslationManager.Instance.Translate("PopupText_Start"),
                // The buttons with no caption of their own confirm or close with the common texts.
                PopupButtonType.Confirm or PopupButtonType.Primary or PopupButtonType.Info or PopupButtonType.Submit
                    or PopupButtonType.OkCancel or PopupButtonType.AcceptLicense => TranslationManager.Instance.Translate("PopupText_OK"),
                PopupButtonType.Close => TranslationManager.Instance.Translate("PopupText_Cancel"),
                PopupButtonType.None => string.Empty,
                _ => throw new InvalidOperationException($"Unknown {nameof(PopupButtonType)} value: {value}")
            };
        }

        throw new ArgumentException($"Expected value of type {nameof(PopupButtonType)} but recieved {value} of type {value.GetType()}");
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Captions are never turned back into button types, so only source-to-target bindings
        // work.
        throw new NotImplementedException();
    }
}
