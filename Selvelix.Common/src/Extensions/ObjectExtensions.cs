using System.Diagnostics.Contracts;
using System.Reflection;

namespace Selvelix.Common.Extensions;

public static class ObjectExtensions
{
    /// <summary>
    /// Gets the custom attributes of a member of the property.
    /// </summary>
    /// <typeparam name="TAttribute">The type of the attribute to search for.</typeparam>
    /// <param name="this">The object on which the attributes should be found.</param>
    /// <param name="name">The name of the property to find its member attributes.</param>
    /// <returns>The custom attributes.</returns>
    [Pure]
    public static TAttribute GetCustomAttribute<TAttribute>(this object @this, string name, bool inherit = false)
        where TAttribute : Attribute
    {
        Guard.IsNotNull(@this);
        Guard.IsNotNull(name);

        // Single() throws when the name matches no member or matches several, for example
        // overloaded methods.
        var member = @this.GetType().GetMember(name).Single();
        return member.GetCustomAttributes<TAttribute>(inherit).Single();
    }

    /// <summary>
    /// Gets a custom attributes of a property.
    /// </summary>
    /// <typeparam name="TAttribute">The type of the attribute to search for.</typeparam>
    /// <param name="this">The object on which the attributes should be found.</param>
    /// <param name="name">The name of the property to find its attributes.</param>
    /// <returns>The custom attribute.</returns>
    [Pure]
    public static TAttribute GetCustomAttributeForProperty<TAttribute>(this object @this, string name, bool inherit = false)
        where TAttribute : Attribute
    {
        Guard.IsNotNull(@this);
        Guard.IsNotNull(name);

        var propertyInfo = @this.GetType().GetProperty(name);
        // GetProperty returns null for a missing or non-public property name, and ambiguous
        // overloads throw.
        Guard.IsNotNull(propertyInfo);

        // Exactly one attribute of the type must be present, otherwise Single() throws.
        return propertyInfo.GetCustomAttributes<TAttribute>(inherit).Single();
    }

    /// <summary>
    /// Makes a deepcopy of an object by serializing and deserialaizing of an object.
    /// </summary>
    /// <typeparam name="T">Type of an object.</typeparam>
    /// <param name="a">The source object to be copied.</param>
    /// <returns>The new deepcopied object.</returns>
    public static T DeepCloneByBinaryFormatter<T>(this T a)
    {
        using var stream = new MemoryStream();

        // Despite the method name, this round-trips through System.Text.Json, so only members that
        // serializer handles survive the copy.
        System.Text.Json.JsonSerializer.Serialize(stream, a);

        // The stream must be rewound, or Deserialize would read from the end and find no data.
        stream.Position = 0;

        var copy = System.Text.Json.JsonSerializer.Deserialize<T>(stream);
        Guard.IsNotNullInContext(copy);
        return copy;
    }

    /// <summary>
    /// Makes a deepcopy of an object by JSON serializing and deserialaizing of an object.
    /// </summary>
    /// <typeparam name="T">Type of an object.</typeparam>
    /// <param name="a">The source object to be copied.</param>
    /// <returns>The new deepcopied object.</returns>
    public static T DeepCloneByJson<T>(this T a)
    {
        // Newtonsoft round trip: a null input returns default, and only serializable state is
        // copied.
        return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(Newtonsoft.Json.JsonConvert.SerializeObject(a));
    }
}
