namespace VR.Tool.Common.Attributes;

/// <summary>
/// Marks code taken over from the Dornerex tool.
/// </summary>
[AttributeUsage(AttributeTargets.All)]
public sealed class DornerexToolAttribute : Attribute
{
}
