/*
 * Passes a bound value through unchanged and replaces null with a substitute that can be
 * configured. The class derives from DependencyObject, so NullSubstitutionValue is a dependency
 * property that XAML can set through a binding or a resource.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace VR.Tool.WpfApp.ValueConverters;

[ValueConversion(typeof(object), typeof(object))]
public class NullSubstitutionConverter : DependencyObject, IValueConverter
{
    /// <summary>
    /// Registered without metadata, so the substitute stays null until it is set, and a null input
    /// then stays null.
    /// </summary>
    public static readonly DependencyProperty NullSubstitutionValueProperty =
        DependencyProperty.Register(
                nameof(NullSubstitutionValue),
                typeof(object),
                typeof(NullSubstitutionConverter));

    public object NullSubstitutionValue
    {
        get { return GetValue(NullSubstitutionValueProperty); }
        set { SetValue(NullSubstitutionValueProperty, value); }
    }

    public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Only null is replaced; empty strings, zero and other falsy-looking values pass through
        // as they are.
        return value ?? NullSubstitutionValue;
    }

    public object? ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException($"{nameof(NullSubstitutionConverter)} can be used only in one way");
    }
}
