/*
 * Quality levels run from UltraQuality = 0 (the default) to Performance = 3.
 */
namespace VR.Tool.Core.Enums;

public enum RenderingUpscalingQualityType
{
    UltraQuality,
    Quality,
    Balanced,
    Performance
}
