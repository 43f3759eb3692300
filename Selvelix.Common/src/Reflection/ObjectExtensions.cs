using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Selvelix.Common.Reflection
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Values are read once, at call time, through TypeDescriptor and stored under each
        /// property name.
        /// </summary>
        public static ExpandoObject ToExpando(this object anonymousObject)
        {
            IDictionary<string, object> expando = new ExpandoObject()!;
            foreach (PropertyDescriptor propertyDescriptor in TypeDescriptor.GetProperties(anonymousObject))
            {
                object obj = propertyDescriptor.GetValue(anonymousObject)!;
                expando.Add(propertyDescriptor.Name, obj);
            }

            return (ExpandoObject)expando;
        }

        /// <summary>
        /// Null gives false; a match needs the compiler-generated attribute, a generic type and a
        /// C# ("&lt;&gt;") or VB ("VB$") anonymous type name.
        /// </summary>
        public static bool IsAnonymous(this object? instance)
        {
            if (instance == null) return false;

            Type type = instance.GetType();

            return Attribute.IsDefined(type, typeof(CompilerGeneratedAttribute), false) &&
                   type.IsGenericType && type.Name.Contains("AnonymousType") &&
                   (type.Name.StartsWith("<>", StringComparison.Ordinal) || type.Name.StartsWith("VB$", StringComparison.Ordinal)) &&
                   (type.Attributes & TypeAttributes.AnsiClass) == 0;
        }

        /// <summary>
        /// Converts the source object to a new instance of the specified class,
        /// copying properties that match on name and type.
        /// </summary>
        /// <typeparam name="TTarget">Type of target object.</typeparam>
        /// <param name="sourceObject">Source object. Its properties will be
        /// used to set the properties of the target object.</param>
        /// <returns>New instance of an object of the class passed as <typeparamref name="TTarget"/>.</returns>
        public static TTarget ConvertToType<TTarget>(this object sourceObject) where TTarget : class, new()
        {
            // A null source gives null, not a new TTarget.
            if (sourceObject == null)
            {
                return null!;
            }

            var targetType = typeof(TTarget);
            // The new() constraint guarantees the parameterless constructor used here.
            var targetObject = Activator.CreateInstance(targetType);

            var sourceType = sourceObject.GetType();
            var sourceProperties = sourceType.GetProperties();

            // Every readable source property needs a public, writable, compatible target property;
            // the first mismatch throws and nothing is returned. Target properties with no source
            // counterpart keep their defaults.
            foreach (var sourceProperty in sourceProperties)
            {
                // Sadly we can't use GetProperty(string, Type, Type[]) to make this simpler,
                // as we can't specify the return type.
                if (!sourceProperty.CanRead)
                {
                    continue;
                }
                // Two public properties of this name on the target, as with "new" hiding, throw
                // AmbiguousMatchException.
                var targetProperty = targetType.GetProperty(sourceProperty.Name);
                if (targetProperty == null)
                {
                    throw new ArgumentException(
                        $"Property '{sourceProperty.Name}' is not present or accessible in '{targetType.FullName}'");
                }
                if (!targetProperty.CanWrite)
                {
                    throw new ArgumentException(
                        $"Property '{sourceProperty.Name}' is not writable in '{targetType.FullName}'");
                }
                // A derived or implementing source type passes, such as string into object; int
                // into long does not.
                if (!targetProperty.PropertyType.IsAssignableFrom(sourceProperty.PropertyType))
                {
                    throw new ArgumentException($"Property '{sourceProperty.Name}' ({sourceProperty.PropertyType.FullName}) " +
                                                $"has an incompatible type ({targetProperty.PropertyType.FullName}) in '{targetType.FullName}'");
                }
                var sourcePropertyValue = sourceProperty.GetValue(sourceObject, null);
                // The value is assigned as is, so reference-type values end up shared with the
                // source.
                targetProperty.SetValue(targetObject, sourcePropertyValue, null);
            }

            return (TTarget)targetObject!;
        }
    }
}
