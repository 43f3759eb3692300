namespace VR.Tool.Core.Enums;

/// <summary>
/// Extends the rendering upscaler choices with ElletorASharp, so the two enums share values only
/// up to NvidiaImageScalingSharpenOnly.
/// </summary>
public enum MixedRealityUpscalingAlgorithmType
{
    Disabled,
    AmdFidelityFx,
    NvidiaImageScaling,
    NvidiaImageScalingSharpenOnly,
    ElletorASharp
}
