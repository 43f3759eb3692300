/*
 * Decides whether the element bound to a wizard page's result is shown: Connected, Installed and
 * AlreadyInstalled make it visible, while NotConnected, NotInstalled and Skipped hide it.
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
    /// Converts a <see cref="WizardPageResult"/> value to a <see cref="Visibility"/>.
    /// </summary>
    [ValueConversion(typeof(WizardPageResult), typeof(Visibility))]
    public class WizardPageResultToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)  
        {
            // Binding.DoNothing leaves the target's current visibility untouched while no result
            // exists, unlike the string converter, which returns null.
            if (value == null)
            {
                return Binding.DoNothing;
            }

            // Any other type throws, so the binding path must point at a WizardPageResult.
            if (value is WizardPageResult != true)
            {
                throw new ArgumentException($"Expected {nameof(WizardPageResult)} argument, but recieved {value} of type {value.GetType()}.");
            }
            WizardPageResult enumValue = (WizardPageResult)value;

            // Hidden rather than Collapsed keeps the element's layout space, so the page layout
            // does not shift when a result changes between shown and hidden.
            return enumValue switch
            {
                WizardPageResult.Connected => Visibility.Visible,
                WizardPageResult.NotConnected => Visibility.Hidden,
                WizardPageResult.Installed => Visibility.Visible,
                WizardPageResult.NotInstalled => Visibility.Hidden,
                WizardPageResult.Skipped => Visibility.Hidden,
                WizardPageResult.AlreadyInstalled => Visibility.Visible,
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
