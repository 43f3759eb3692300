using System;
using System.Windows;
using System.Windows.Data;

namespace Selvelix.WPF.Utils.ValueConverters;

/// <summary>
/// Derives from DependencyObject so FalseValue and TrueValue can be bound or styled in XAML.
/// </summary>
public abstract class BooleanToValueConverter<T> : DependencyObject, IValueConverter
{
    /// <summary>
    /// Both values default to default(T), so an unset one gives null for reference types.
    /// </summary>
    public static readonly DependencyProperty FalseValueProperty =
        DependencyProperty.Register("FalseValue", typeof(T), typeof(BooleanToValueConverter<T>),
            new PropertyMetadata(default(T)));

    public static readonly DependencyProperty TrueValueProperty =
        DependencyProperty.Register("TrueValue", typeof(T), typeof(BooleanToValueConverter<T>),
            new PropertyMetadata(default(T)));

    public BooleanToValueConverter()
    {
    }

    public BooleanToValueConverter(T falseValue, T trueValue)
    {
        FalseValue = falseValue;
        TrueValue = trueValue;
    }

    public T FalseValue
    {
        get => (T)GetValue(FalseValueProperty);
        set => SetValue(FalseValueProperty, value);
    }

    public T TrueValue
    {
        get => (T)GetValue(TrueValueProperty);
        set => SetValue(TrueValueProperty, value);
    }

    /// <summary>
    ///     Returns TrueValue property if the value is true, FalseValue otherwise.
    /// </summary>
    /// <param name="value">The value to be converted.</param>
    /// <param name="targetType">Not used.</param>
    /// <param name="parameter">Not used.</param>
    /// <param name="culture">Not used.</param>
    /// <returns>The converted value.</returns>
    public object? Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        // Null maps to FalseValue; a non-bool non-null value throws on the cast.
        return value == null ? FalseValue : ((bool)value ? TrueValue : FalseValue);
    }

    /// <summary>
    ///     Returns true if the value is equal to TrueValue, returns false otherwise.
    /// </summary>
    /// <param name="value">The value to be converted.</param>
    /// <param name="targetType">Not used.</param>
    /// <param name="parameter">Not used.</param>
    /// <param name="culture">Not used.</param>
    /// <returns>The converted value.</returns>
    public object? ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        // Anything other than TrueValue, including null, converts back to false.
        return value != null ? value.Equals(TrueValue) : false;
    }
}
