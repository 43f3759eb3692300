/*
 * Converts configuration text into values of the enum TEnum. It accepts only string sources, and
 * it reports that it can convert to any target type whenever TEnum is an enum. Parsing ignores
 * case, so "abc" and "ABC" give the same member.
 */
namespace Selvelix.Common.AppConfiguration.TypeConverters;
/// <summary>
/// <see cref="ConfigurationConverterBase" />
/// </summary>
public sealed class EnumConfigurationConverter<TEnum> : ConfigurationConverterBase
    where TEnum : struct
{
    /// <summary>
    /// The ignore case
    /// </summary>
    public const bool IgnoreCase = true;

    /// <inheritdoc />
    public override bool CanConvertTo(ITypeDescriptorContext ctx, Type? type)
    {
        Guard.IsNotNull(ctx);
        Guard.IsNotNull(type);

        return typeof(TEnum).IsEnum;
    }

    /// <inheritdoc />
    public override bool CanConvertFrom(ITypeDescriptorContext ctx, Type? type)
    {
        Guard.IsNotNull(ctx);
        Guard.IsNotNull(type);

        return type == typeof(string);
    }

    /// <inheritdoc />
    public override object? ConvertFrom(ITypeDescriptorContext? context, CultureInfo? culture, object? value)
    {
        Guard.IsNotNull(value);

        // Enum.Parse throws when the text names no member, and the cast throws for a value that is
        // not a string.
        return Enum.Parse(typeof(TEnum), (string)value, IgnoreCase);
    }
}
