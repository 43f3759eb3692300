/*
 * Four upscaler choices, with Disabled = 0 as the default; their values match the first four
 * members of MixedRealityUpscalingAlgorithmType.
 */
namespace VR.Tool.Core.Enums;

public enum RenderingUpscalingAlgorithmType
{
    Disabled,
    AmdFidelityFx,
    NvidiaImageScaling,
    NvidiaImageScalingSharpenOnly
}
