/*
 * Decides whether the install or uninstall button is shown for an installation status, hiding it
 * while a check or an installation is running. Conversion is one way, and ConvertBack throws.
 */
using System;
using System.Windows;
using System.Windows.Data;
using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.ValueConverters
{
    
    public class InstallationStatusToInstallOrUninstallButtonVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Any other type throws, so the source property must be an InstallationStatus.
            if (value is not InstallationStatus status)
            {
                throw new NotSupportedException($"value has to be of type {typeof(InstallationStatus)}, but was of type ${value.GetType()}");
            }

            // Checking and InProgress collapse the button, so it cannot be used while an operation
            // runs. NotInstalled and Installed show it, and an unlisted status throws
            // InvalidOperationException.
            return status switch
            {
                InstallationStatus.Checking   => Visibility.Collapsed,
                InstallationStatus.NotInstalled => Visibility.Visible,
                InstallationStatus.InProgress   => Visibility.Collapsed,
                InstallationStatus.Installed    => Visibility.Visible,
                _                            => throw new InvalidOperationException($"Unknown Installation status: {status}")
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("This converter can be used in one way only");
        }
    }
}
