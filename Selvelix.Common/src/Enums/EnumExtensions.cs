using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Runtime.Serialization;

namespace Selvelix.Common.Enums;

public static class EnumExtensions
{
    /// <summary>
    /// Gets an enum field value as string. If the attribute <see cref="EnumMemberAttribute"/> is defined for the field then returns its value, otherwise returns the standard ToString value.
    /// </summary>
    /// <param name="enumVal">The enum value to return as a string.</param>
    [Pure]
    public static string GetName(this Enum enumVal)
    {
        Guard.IsNotNull(enumVal);

        var attr = enumVal.GetAttributeOfType<EnumMemberAttribute>();
        // Falls back to ToString() when the attribute is absent or its Value is null.
        return attr?.Value is null ? enumVal.ToString() : attr.Value;
    }

    /// <summary>
    /// Gets an enum field description. If the attribute <see cref="DescriptionAttribute"/> is defined for the field then returns its value, otherwise returns null.
    /// </summary>
    /// <param name="enumVal">The enum value to return a description for.</param>
    [Pure]
    public static string GetDescription(this Enum enumVal)
    {
        var attr = enumVal.GetAttributeOfType<DescriptionAttribute>();
        // Returns null when there is no DescriptionAttribute.
        return attr?.Description;
    }

    /// <summary>
    /// Gets an enum field display order. If the attribute <see cref="EnumOrderAttribute"/> is defined for the field then returns its value, otherwise returns the integer value of target field.
    /// </summary>
    /// <param name="enumVal">The enum value to return a description for.</param>
    [Pure]
    public static int GetOrder(this Enum enumVal)
    {
        var attr = enumVal.GetAttributeOfType<EnumOrderAttribute>();
        // Without the attribute the order is the numeric value; Convert.ToInt32 overflows for
        // values outside int range.
        return attr?.Order ?? Convert.ToInt32(enumVal, CultureInfo.InvariantCulture);
    }

    [Pure]
    public static Enum GetGroup(this Enum enumVal)
    {
        // GetAttributeOfType indexes memInfo[0], which throws IndexOutOfRangeException for values
        // that name no single member; that is treated as having no group.
        try
        {
            var attr = enumVal.GetAttributeOfType<EnumGroupAttribute>();
            return attr?.GroupEnum;
        }
        catch (IndexOutOfRangeException)
        {
            // Ничо страшного. Значит, что нет группы.
        }

        return default;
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
        var attributes = GetAttributesOfType<T>(enumVal);

        if (attributes == default) {
            return default;
        }

        // Throws when the enum field carries more than one attribute of the type, e.g. several
        // EnumGroup attributes.
        Guard.IsTrue(attributes.Count() == 1, "Ambiguous value of " + typeof(T).Name + " attribute.");

        return attributes.First();
    }

    /// <summary>
    /// Gets attributes on an enum field value.
    /// </summary>
    /// <typeparam name="T">The type of the attributes to return.</typeparam>
    /// <param name="enumVal">The enum value to return the attribute for.</param>
    /// <returns>The attribute of type <typeparamref name="T"/> that exists on the enum value.</returns>
    [Pure]
    public static IEnumerable<T> GetAttributesOfType<T>(this Enum enumVal) where T : Attribute
    {
        Guard.IsNotNull(enumVal);

        var memInfo = enumVal.GetType().GetMember(enumVal.ToString());
        var attributes = memInfo[0].GetCustomAttributes(typeof(T), false);

        // Returns null rather than an empty sequence when no attribute is found, and the caller
        // relies on that null.
        if (attributes.Length == default) {
            return default;
        }

        return attributes.OfType<T>();
    }

    /// <summary>
    /// Determines whether the current type is a nullable version of enum type or not.
    /// </summary>
    /// <param name="t">The current type to be checked.</param>
    [Pure]
    public static bool IsNullableEnum(this Type t)
    {
        var u = Nullable.GetUnderlyingType(t);

        // Only Nullable<TEnum> qualifies; a plain enum type returns false.
        return u != default && u.IsEnum;
    }
}
