/*
 * A rendering profile is Predefined = 0 (the default) or Custom = 1.
 */
namespace VR.Tool.Core.Enums;

public enum RenderingProfileType
{
    Predefined,
    Custom
}
