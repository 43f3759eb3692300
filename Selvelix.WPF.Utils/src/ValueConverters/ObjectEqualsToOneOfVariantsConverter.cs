using System;
using System.Windows.Data;

namespace Selvelix.WPF.Utils.ValueConverters;

/// <summary>
/// Gives true when the value equals any of up to three variants.
/// </summary>
public class ObjectEqualsToOneOfVariantsConverter : IValueConverter
{
    /// <summary>Gets or sets first possibility to check equality to.</summary>
    public object? FirstVariant { get; set; }

    /// <summary>Gets or sets second possibility to check equality to.</summary>
    public object? SecondVariant { get; set; }

    /// <summary>Gets or sets third possibility to check equality to.</summary>
    public object? ThirdVariant { get; set; }

    /// <summary>
    /// Converts the value
    /// </summary>
    /// <param name="value">The object.</param>
    /// <param name="targetType">-</param>
    /// <param name="parameter">-</param>
    /// <param name="culture">-</param>
    /// <exception cref="InvalidOperationException">If no variant is set.</exception>
    public object? Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        // A null variant counts as unset, so null alone can never be a match.
        if(FirstVariant is null && SecondVariant is null && ThirdVariant is null)
        {
            throw new InvalidOperationException("Assign at least one variant.");
        }
        if (value is null)
        {
            // A null value leaves the target unchanged instead of giving false.
            return Binding.DoNothing;
        }

        // Uses the value's own Equals, so a boxed int 1 does not equal a double 1.0.
        if(value.Equals(FirstVariant))
        {
            return true;
        }
        if (value.Equals(SecondVariant))
        {
            return true;
        }
        if (value.Equals(ThirdVariant))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the first variant when the value is true, does nothing otherwise.
    /// </summary>
    /// <param name="value"></param>
    /// <param name="targetType"></param>
    /// <param name="parameter"></param>
    /// <param name="culture"></param>
    /// <exception cref="InvalidOperationException">If the value is true and the first variant isn't set.</exception>
    public object? ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        // Only true writes back; false leaves the source unchanged, since the target variant is
        // unknown.
        if (value!.Equals(true))
        {
            return FirstVariant ?? throw new InvalidOperationException("Assign first variant");
        }
        else
        {
            return Binding.DoNothing;
        }
    }
}
