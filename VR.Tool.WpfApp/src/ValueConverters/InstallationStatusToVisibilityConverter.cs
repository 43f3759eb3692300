/*
 * Shows an element only when the bound InstallationStatus is Installed, with two switches set in
 * XAML. Inverse flips the outcome, and Collapse chooses Collapsed instead of Hidden when the
 * element is not shown. Convert reduces the status to a bool, applies Inverse, then picks the
 * Visibility. ConvertBack undoes the last two steps.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.ValueConverters;

[ValueConversion(typeof(InstallationStatus), typeof(Visibility))]
public class InstallationStatusToVisibilityConverter : IValueConverter
{
    public bool Collapse
    {
        get;
        set;
    }

    public bool Inverse
    {
        get;
        set;
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // A null status keeps false and is treated like not installed, so with Inverse set a null
        // status gives Visible.
        var boolValue = false;

        if (value != null)
        {
            if (value is InstallationStatus installationStatus)
            {
                boolValue = installationStatus switch
                {
                    InstallationStatus.Checking => false,
                    InstallationStatus.InProgress => false,
                    InstallationStatus.NotInstalled => false,
                    InstallationStatus.Installed => true,
                    _ => throw new InvalidOperationException($"Unknown Tracking system type: {installationStatus}."),
                };
            }
            else
            {
                throw new ArgumentException($"Expected {nameof(InstallationStatus)} argument, but recieved {value} of type {value.GetType()}.");
            }
        }

        boolValue = this.Inverse ? !boolValue : boolValue;

        // Example: NotInstalled with Inverse and Collapse both false gives false and so Hidden;
        // with Collapse true it gives Collapsed.
        return boolValue ? Visibility.Visible : this.Collapse ? Visibility.Collapsed : Visibility.Hidden;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // This is an unboxing cast, so a value that is not a Visibility throws instead of being
        // treated as not visible.
        var visibility = (Visibility) value;
        // Hidden and Collapsed both map back to false, and the result is a bool rather than an
        // InstallationStatus.
        var result = visibility == Visibility.Visible;

        return Inverse ? !result : result;
    }
}
