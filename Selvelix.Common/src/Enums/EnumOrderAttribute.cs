/*
 * Attribute placed once on an enum field to give it an integer sort position.
 */
using System;

namespace Selvelix.Common.Enums;

[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public sealed class EnumOrderAttribute : Attribute
{
    private readonly int _order;

    public EnumOrderAttribute(int order)
    {
        _order = order;
    }

    public int Order => _order;
}
