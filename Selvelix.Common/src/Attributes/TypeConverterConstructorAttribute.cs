/*
 * Parameterless marker attribute that can be placed once on a constructor.
 */
using System;

namespace Selvelix.Common.Attributes;

[AttributeUsage(AttributeTargets.Constructor, AllowMultiple = false)]
public class TypeConverterConstructorAttribute : Attribute
{
    public TypeConverterConstructorAttribute() { }
}
