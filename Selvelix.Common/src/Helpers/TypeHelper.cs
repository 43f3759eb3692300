/*
 * Reflection lookups that expect exactly one match; Single throws InvalidOperationException when
 * there is none or more than one.
 */
using Selvelix.Common.Extensions;

namespace Selvelix.Common.Helpers;

public static class TypeHelper
{
    public static TAttribute GetCustomAttributeForProperty<TType, TAttribute>(string propertyName, bool inherit)
        where TAttribute : Attribute
    {
        var propertyInfo = typeof(TType).GetProperty(propertyName);
        // If no public instance or static property has this name, Guard throws
        // ArgumentNullException naming propertyInfo.
        Guard.IsNotNull(propertyInfo);

        return propertyInfo.GetCustomAttributes<TAttribute>(inherit).Single();
    }

    /// <summary>
    /// The constructor of the type that is marked with the attribute.
    /// </summary>
    public static ConstructorInfo GetConstructor<TAttribute>(Type type) where TAttribute : Attribute
    {
        return type.GetConstructors().Single(constructor => constructor.IsDefined(typeof(TAttribute), false));
    }

    public static bool IsTaskCompletionSource(object value)
    {
        return value.GetType().IsSubclassOfRawGeneric(typeof(TaskCompletionSource<>));
    }
}
