namespace Selvelix.Common.Helpers;

public static class TypeHelper
{
    /// <summary>
    /// Throws InvalidOperationException when the property or its attribute is missing.
    /// </summary>
    public static TAttribute GetCustomAttributeForProperty<TType, TAttribute>(string propertyName, bool inherit)
        where TAttribute : Attribute
    {
        var property = typeof(TType).GetProperty(propertyName)
            ?? throw new InvalidOperationException($"'{typeof(TType).Name}' has no property '{propertyName}'.");

        return property.GetCustomAttribute<TAttribute>(inherit)
            ?? throw new InvalidOperationException($"'{typeof(TType).Name}.{propertyName}' has no {typeof(TAttribute).Name}.");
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
        var type = value.GetType();
        return type == typeof(TaskCompletionSource)
            || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(TaskCompletionSource<>);
    }
}
