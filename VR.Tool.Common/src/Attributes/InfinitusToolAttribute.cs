namespace VR.Tool.Common.Attributes;

/// <summary>
/// Marks code taken over from the Infinitus tool; the optional text names where it came from.
/// </summary>
[AttributeUsage(AttributeTargets.All)]
public sealed class InfinitusToolAttribute : Attribute
{
    public InfinitusToolAttribute()
    {
    }

    public InfinitusToolAttribute(string description)
    {
        Description = description;
    }

    public string? Description { get; set; }
}
