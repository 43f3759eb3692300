/*
 * Six profile types with implicit values; Custom = 0 is the default.
 */
namespace VR.Tool.Core.Enums;

public enum MixedRealityProfileType
{
    Custom,
    CockpitLamp,
    TungstenLight,
    FluorescentLight,
    DaylightCloudy,
    Daylight
}
