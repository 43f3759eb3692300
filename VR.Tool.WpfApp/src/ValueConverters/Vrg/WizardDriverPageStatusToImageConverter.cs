/*
 * Picks the status icon for a step of the driver installation wizard from its
 * WizardInstallationPageStatus. A page not yet reached gets an empty image, while the current and
 * skipped pages share the Info icon and an installed one gets the installed icon.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.ValueConverters.Vrg
{
    public class WizardDriverPageStatusToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A throwaway DependencyObject lets GetIsInDesignMode report whether the XAML designer
            // is running; there the converter returns UnsetValue instead of loading pack images.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                return DependencyProperty.UnsetValue;
            }

            if (value is WizardInstallationPageStatus != true)
            {
                throw new InvalidOperationException($"{nameof(value)} must be of type {typeof(WizardInstallationPageStatus)} but was of type {value.GetType()} with value {value}");
            }

            WizardInstallationPageStatus pageStatus = (WizardInstallationPageStatus)value;

            // An empty BitmapImage has no source, so the NotSeen slot shows nothing yet the target
            // still receives an image object.
            BitmapImage bitmapImage = pageStatus switch
            {
                WizardInstallationPageStatus.NotSeen => new BitmapImage(),
                WizardInstallationPageStatus.Actual => new BitmapImage(new Uri("pack://application:,,,/Images/Info.png")),
                WizardInstallationPageStatus.Installed => new BitmapImage(new Uri("pack://application:,,,/Images/installed.png")),
                WizardInstallationPageStatus.Skipped => new BitmapImage(new Uri("pack://application:,,,/Images/Info.png")),
                _ => throw new InvalidOperationException($"{pageStatus} is invalid"),
            };

            return bitmapImage;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("This converter can be used in one way only");
        }
    }
}
