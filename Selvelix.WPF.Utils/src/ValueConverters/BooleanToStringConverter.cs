/*
 * Closes the generic boolean converter over string so that XAML can create it.
 */
namespace Selvelix.WPF.Utils.ValueConverters;

public sealed class BooleanToStringConverter : BooleanToValueConverter<string>
{
}
