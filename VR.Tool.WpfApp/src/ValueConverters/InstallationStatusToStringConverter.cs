/*
 * Maps an InstallationStatus to a localized status text for display, with one translation key per
 * status. A null value gives null, and any value that is not an InstallationStatus raises an
 * ArgumentException. Unlike the install or uninstall caption converter, Checking and InProgress
 * get texts of their own here instead of null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using VR.Tool.WpfApp.Enums;
using Selvelix.WPF.Utils.Localization;

namespace VR.Tool.WpfApp.ValueConverters;

[ValueConversion(typeof(InstallationStatus), typeof(string))]
public class InstallationStatusToStringConverter : IValueConverter
{
    public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null)
        {
            return null;
        }

        if (value is InstallationStatus installationStatus)
        {
            return installationStatus switch
            {
                InstallationStatus.Checking => TranslationManager.Instance.Translate("InstallationProgress_Checking"),
                InstallationStatus.InProgress => TranslationManager.Instance.Translate("InstallationProgress_InProgress"),
                InstallationStatus.NotInstalled => TranslationManager.Instance.Translate("InstallationProgress_NotInstalled"),
                InstallationStatus.Installed => TranslationManager.Instance.TranslationProvider.GetTranslation(
                    "InstallationProgress_Installed"),
                _ => throw new InvalidOperationException($"Unknown Tracking system type: {installationStatus}.")
            };
        }

        throw new ArgumentException($"Expected {nameof(InstallationStatus)} argument, but recieved {value} of type {value.GetType()}.");
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Status texts are never parsed back into a status.
        throw new NotImplementedException();
    }
}
