using System;
using System.Windows;
using System.Windows.Data;

namespace Selvelix.WPF.Utils.ValueConverters;

/// <summary>
///     Implements a <see cref="IValueConverter" /> that converts a <see cref="bool" />
///     into a <see cref="Visibility" /> and vice versa.
/// </summary>
[ValueConversion(typeof(bool), typeof(Visibility))]
public sealed class BooleanToVisibilityConverter : IValueConverter
{
    /// <summary>
    ///     When <value>true</value>, then when the value to convert is <value>false</value>,
    ///     the resulting visibility will be <see cref="Visibility.Collapsed" /> instead of <see cref="Visibility.Hidden" />.
    /// </summary>
    public bool Collapse { get; set; }

    /// <summary>
    ///     Inverts the bool value before attempting to convert it to <see cref="Visibility" />
    ///     or before attempting to convert it back to <see cref="bool" />.
    /// </summary>
    public bool Inverse { get; set; }

    /// <summary>
    ///     Converts a <see cref="bool" /> into a <see cref="Visibility" /> according
    ///     to the specified <see cref="Inverse" /> and <see cref="Collapse" /> flags.
    /// </summary>
    /// <param 
    /// name="value">The <see cref="bool" /> to convert.
    /// </param>
    /// <param name="targetType">Unused.</param>
    /// <param name="parameter">Unused.</param>
    /// <param name="culture">Unused.</param>
    /// <returns>
    ///     The <see cref="Visibility" />
    ///     equivalent of the supplied <see cref="bool" />.
    /// </returns>
    public object Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        // Null or false gives false; a non-bool value throws on the cast.
        var inputValue = (bool?)value == true;
        inputValue = Inverse ? !inputValue : inputValue;
        // With Inverse off and Collapse on, false becomes Collapsed; with Collapse off it becomes
        // Hidden.
        return inputValue
            ? Visibility.Visible
            : Collapse
                ? Visibility.Collapsed
                : Visibility.Hidden;
    }

    /// <summary>
    ///     Converts a <see cref="Visibility" /> into a <see cref="bool" /> according
    ///     to the specified <see cref="Inverse" /> flag.
    /// </summary>
    /// <param name="value">The <see cref="Visibility" /> to convert.</param>
    /// <param name="targetType">Ignored.</param>
    /// <param name="parameter">Ignored.</param>
    /// <param name="culture">Ignored.</param>
    /// <returns>
    ///     The <see cref="bool" /> equivalent
    ///     of the supplied <see cref="Visibility" />.
    /// </returns>
    public object ConvertBack(object value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        // Hidden and Collapsed both map to false before Inverse applies, so the round trip loses
        // which one it was.
        var outputValue = (Visibility)value == Visibility.Visible;
        return Inverse ? !outputValue : outputValue;
    }
}
