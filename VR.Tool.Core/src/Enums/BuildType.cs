/*
 * Names three build types with implicit values: Stable = 0, Master = 1, Devel = 2.
 */
namespace VR.Tool.Core.Enums;

public enum BuildType
{
    Stable,
    Master,
    Devel
}
