/*
 * Turns an InstallationStatus into the caption for a button that either installs or uninstalls,
 * using the shared TranslationManager. Checking and InProgress produce null, so no caption shows
 * while the status is still being checked or changed. Values of any other type raise an
 * ArgumentException.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using VR.Tool.WpfApp.Enums;
using Selvelix.WPF.Utils.Localization;

namespace VR.Tool.WpfApp.ValueConverters;

[ValueConversion(typeof(InstallationStatus), typeof(string))]
public class InstallationStatusToInstallOrUninstallStringConverter : IValueConverter
{
    public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // A null binding value passes through as null instead of counting as a wrong type.
        if (value == null)
        {
            return null;
        }

        if (value is InstallationStatus installationStatus)
        {
            return installationStatus switch
            {
                InstallationStatus.Checking => null,
                InstallationStatus.InProgress => null,
                InstallationStatus.NotInstalled => TranslationManager.Instance.Translate("DriversSettings_Install"),
                InstallationStatus.Installed => TranslationManager.Instance.Translate("DriversSettings_Uninstall"),
                _ => throw new InvalidOperationException($"Unknown Tracking system type: {installationStatus}.")
            };
        }

        throw new ArgumentException(
            $"Expected {nameof(InstallationStatus)} argument, but recieved {value} of type {value.GetType()}.");
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Captions are never turned back into a status, so only source-to-target bindings work.
        throw new NotImplementedException();
    }
}
