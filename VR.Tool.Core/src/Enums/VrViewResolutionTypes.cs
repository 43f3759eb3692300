/*
 * Values start at 1, so 1–4 map to the four resolutions and the default 0 names no member.
 */
namespace VR.Tool.Core.Enums;

public enum VrViewResolutionTypes
{
    Resolution960x540 = 1,
    Resolution1920x1080,
    Resolution2880x1620,
    Resolution3840x2160
}
