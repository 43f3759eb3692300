using System;

namespace Selvelix.Common.Enums;

/// <summary>
/// One enum value with its group, name, description and sort order, as built by EnumHelper.
/// </summary>
public sealed class EnumItem<TEnum>
{
    public TEnum Value { get; set; }
    public Enum Group { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public int Order { get; set; }
}
