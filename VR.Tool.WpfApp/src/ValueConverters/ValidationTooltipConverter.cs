/*
 * Builds tooltip text from a WPF ValidationError. When the error wraps a FluentValidation
 * ValidationException, the failure messages are joined with newlines, so two failures "A" and "B"
 * give "A\nB". Otherwise the error's own ErrorContent is returned, and a value that is not a
 * ValidationError gives the localized unknown-error text.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using FluentValidation;
using Selvelix.WPF.Utils.Localization;

namespace VR.Tool.WpfApp.ValueConverters;

[ValueConversion(typeof(Exception), typeof(string))]
public class ValidationTooltipConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var validationError = value as ValidationError;
        if(validationError == null)
        {
            return TranslationManager.Instance.Translate("Validation_UnknownError");
        }
        
        // Errors raised in other ways, such as by binding rules, carry no FluentValidation
        // exception and fall through to ErrorContent.
        var exception = validationError.Exception as ValidationException;
        if(exception != null)
        {
            return string.Join("\n", exception.Errors
                .Select(e=> e.ErrorMessage));
        }
        return validationError.ErrorContent;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotImplementedException();
}
