using System;
using System.Windows.Data;
using Selvelix.Common;

namespace Selvelix.WPF.Utils.ValueConverters;

/// <summary>Combines two converters into one.</summary>
public class CombiningConverter : IValueConverter
{
    /// <summary>
    ///     Value conversion starts with <see cref="Converter1" />,
    ///     its result is then fed into <see cref="Converter2" />.
    ///     using the reversed order in the case of ConvertBack.
    /// </summary>
    public IValueConverter? Converter1 { get; set; }

    /// <inheritdoc cref="Converter1" />
    public IValueConverter? Converter2 { get; set; }

    /// <inheritdoc />
    /// <exception cref="ArgumentNullException"></exception>
    public object? Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        // Both converters must be set before the first conversion, otherwise Guard throws.
        Guard.IsNotNull(Converter1);
        Guard.IsNotNull(Converter2);
        
        var temp = Converter1.Convert(value, targetType, parameter, culture);
        // Converter2 gets the final targetType too, so Converter1's result type is not announced
        // to it.
        return Converter2.Convert(temp, targetType, parameter, culture);
    }

    /// <summary>Not implemented</summary>
    /// <exception cref="NotImplementedException"></exception>
    public object? ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
