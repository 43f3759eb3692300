/*
 * Upscaling choices: disabled, AMD FidelityFX Super Resolution, or NVIDIA Image Scaling, either
 * full or sharpen-only.
 */
namespace VR.Tool.WpfApp.Enums;

public enum UpscalingAlgorithmType
{
	Disabled = 0,
	AMDFidelityFXSuperResolution10 = 1,
	NVIDIAImageScalingSDKv103 = 2,
	NVIDIAImageScalingSDKv103SharpenOnly = 3
}
