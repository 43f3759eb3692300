/*
 * Turns a WizardPageResult into the translated text shown for a wizard page's outcome. Convert
 * returns null for a null source, throws for any other non-WizardPageResult, and maps each of the
 * six results to a WizardCommon_ resource key looked up in the current language. ConvertBack
 * throws, so only one-way bindings work.
 */
using Selvelix.WPF.Utils.Localization;
using System;
using System.Globalization;
using System.Windows.Data;
using VR.Tool.WpfApp.Enums;
using System.Windows;

namespace VR.Tool.WpfApp.ValueConverters
{
    /// <summary>
    /// Converts a <see cref="WizardPageResult"/> value to a translated string.
    /// </summary>
    [ValueConversion(typeof(WizardPageResult), typeof(string))]
    public class WizardPageResultToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)  
        {
            // A null source yields null, so the bound text stays empty rather than throwing before
            // a result exists.
            if (value == null)
            {
                return null;
            }

            if (value is WizardPageResult != true)
            {
                throw new ArgumentException($"Expected {nameof(WizardPageResult)} argument, but recieved {value} of type {value.GetType()}.");
            }
            WizardPageResult enumValue = (WizardPageResult)value;

            // Adding a WizardPageResult member needs an arm here, or Convert throws for it; the
            // same holds for WizardPageResultToVisibilityConverter.
            return enumValue switch
            {
                WizardPageResult.Connected => TranslationManager.Instance.Translate("WizardCommon_Connected"),
                WizardPageResult.NotConnected => TranslationManager.Instance.Translate("WizardCommon_NotConnected"),
                WizardPageResult.Installed => TranslationManager.Instance.Translate("WizardCommon_Installed"),
                WizardPageResult.NotInstalled => TranslationManager.Instance.Translate("WizardCommon_NotInstalled"),
                WizardPageResult.Skipped => TranslationManager.Instance.Translate("WizardCommon_Skipped"),
                WizardPageResult.AlreadyInstalled => TranslationManager.Instance.Translate("WizardCommon_AlreadyInstalled"),
                _ => throw new InvalidOperationException($"Unknown value {enumValue}."),
            };
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
