/*
 * Eight hub speeds with implicit values; Unknown = 0 is the default, and OneTwentyEight = 7.
 */
namespace VR.Tool.Core.Enums;

public enum HubSpeed
{
    Unknown,
    LowSpeed,
    FullSpeed,
    HighSpeed,
    SuperSpeed,
    SuperSpeedPlus,
    TwoFiftySix,
    OneTwentyEight
}
