using System.Diagnostics.Contracts;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;

namespace Selvelix.Common.Extensions;

public static class EnumExtensions
{
    /// <summary>
    /// Checks to see if a flags enumeration has a specific flag set.
    /// </summary>
    [Pure]
    public static bool IsFlagSet<T>(this T value, T flag) where T : Enum, IComparable, IFormattable, IConvertible
    {
        // Both values are widened to long so any underlying enum type works. A zero flag always
        // gives false, and a multi-bit flag is true when any one of its bits is set.
        var longValue = Convert.ToInt64(value, CultureInfo.InvariantCulture);
        var longFlag = Convert.ToInt64(flag, CultureInfo.InvariantCulture);
        return (longValue & longFlag) != 0;
    }

    /// <summary>
    /// Gets an attribute on an enum field value.
    /// </summary>
    /// <typeparam name="T">The type of the attribute to return.</typeparam>
    /// <param name="enumVal">The enum value to return the attribute for.</param>
    /// <returns>The attribute of type <typeparamref name="T"/> that exists on the enum value.</returns>
    [Pure]
    public static T GetAttributeOfType<T>(this Enum enumVal) where T : Attribute
    {
        if (enumVal is null)
            return default;

        // ToString on a combined or undefined value does not name a single member, so memInfo can
        // be empty and memInfo[0] throws.
        var memInfo = enumVal
            .GetType()
            .GetMember(enumVal.ToString());
        var attributes = memInfo[0].GetCustomAttributes(typeof(T), false);

        if (attributes.Length == 0)
            return default;

        return (T)attributes[0];
    }
}

public static class EnumHelper
{
    public static TEnum ParseFromEnumMemberValue<TEnum>(string value)
        where TEnum : struct, Enum
    {
        Guard.IsNotNull(value);

        // The null default means a null result can only mean no member matched.
        var parseValue = ParseFromEnumMemberValue<TEnum>(value, null);

        if (parseValue is null) {
            throw new ArgumentException($"Unsupported value '{value}' of enum type '{typeof(TEnum).Name}'.");
        }

        return parseValue.Value;
    }

    public static TEnum? ParseFromEnumMemberValue<TEnum>(string? value, TEnum? defaultValue)
        where TEnum : struct, Enum
    {
        // Null or empty input returns defaultValue without searching.
        if (string.IsNullOrEmpty(value))
            return defaultValue;

        var enumType = typeof(TEnum);

        if (!enumType.GetTypeInfo().IsEnum)
            throw new InvalidOperationException("Type '" + enumType.Name + "' is not Enum.");

        foreach (var name in Enum.GetNames(enumType)) {
            var field = enumType.GetRuntimeField(name);
            var attribute = field?.GetCustomAttribute<EnumMemberAttribute>(true);

            // The match is exact and case-sensitive against EnumMember.Value; members without the
            // attribute can never match.
            if (attribute is not null && attribute.Value == value)
                return (TEnum)Enum.Parse(enumType, name);
        }

        return defaultValue;
    }
}
