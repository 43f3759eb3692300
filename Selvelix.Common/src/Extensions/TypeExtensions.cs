using System.Diagnostics.Contracts;

namespace Selvelix.Common.Extensions;

public static class TypeExtensions
{
    /// <summary>
    /// Additional simple system types that don't belong to the framework one.
    /// </summary>
    public static readonly Type[] AdditionalSimpleTypes = {
        typeof(string), typeof(decimal), typeof(DateTime),
        typeof(DateTimeOffset), typeof(TimeSpan), typeof(Guid)
    };

    /// <summary>
    /// Checks if the specified type is a simple type.
    /// </summary>
    /// <param name="type">The type to be checked.</param>
    public static bool IsSimpleType(this Type type)
    {
        Guard.IsNotNull(type);

        // IsPrimitive covers bool, char, the integer types, double and float, but not decimal,
        // string or nullable types.
        if (type.IsPrimitive) {
            return true;
        }

        // Nullable<T> forms such as int? are not in this list, so they are not simple.
        if (AdditionalSimpleTypes.Contains(type)) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Determines whether the type is derived from the specified generic type.
    /// </summary>
    /// <param name="typeToCheck">The type to be checked.</param>
    /// <param name="baseGenericType">The type to find as the base generic type of <paramref name="typeToCheck"/>.</param>
    [Pure]
    public static bool IsSubclassOfRawGeneric(this Type typeToCheck, Type baseGenericType)
    {
        // Only the base class chain is walked, so generic interfaces are never matched.
        return typeToCheck.TryToGetBaseGenericType(baseGenericType, out _);
    }

    /// <summary>
    /// Determines the type of a <paramref name="type"/> which is derived from the target <paramref name="baseGenericType"/>.
    /// </summary>
    /// <param name="type">The type to be checked.</param>
    /// <param name="baseGenericType">The type to find as the base generic type of <paramref name="type"/>.</param>
    /// <param name="concreateBaseGenericType">The concreate type of <paramref name="type"/> which is the base type.</param>
    [Pure]
    public static bool TryToGetBaseGenericType(this Type type, Type baseGenericType, out Type? concreateBaseGenericType)
    {
        Guard.IsNotNull(type);
        Guard.IsNotNull(baseGenericType);

        var currentType = type;

        // Stops at object, or at null for interfaces and object itself.
        while (currentType != default && currentType != typeof(object))
        {
            // The open generic definition is compared, so List<int> matches typeof(List<>).
            var cur = currentType.IsGenericType ? currentType.GetGenericTypeDefinition() : currentType;

            // The type itself is checked first, so a type counts as its own base here.
            if (baseGenericType == cur)
            {
                // The closed constructed type is returned, e.g. List<int> rather than List<>.
                concreateBaseGenericType = currentType;
                return true;
            }

            currentType = currentType.BaseType;
        }

        concreateBaseGenericType = default;
        return false;
    }

    /// <summary>
    /// Returns the collection of interfaces which are implemented by type.
    /// </summary>
    /// <param name="type">The type to be checked.</param>
    /// <param name="includeInherited">Determines whether to include interfaces of inheritance chain.</param>
    [Pure]
    public static IEnumerable<Type> GetInterfaces(this Type type, bool includeInherited)
    {
        Guard.IsNotNull(type);

        // Interfaces and object have no BaseType, so all of their interfaces are returned.
        var isDerived = type.BaseType != default;

        if (includeInherited || !isDerived)
            return type.GetInterfaces();

        // Leaves only the interfaces the base type does not already implement.
        return type.GetInterfaces().Except(type.BaseType!.GetInterfaces());
    }
}
