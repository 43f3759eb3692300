/*
 * Upscaling quality presets, from UltraQuality (0) to Performance (3).
 */
namespace VR.Tool.WpfApp.Enums;

public enum UpscalingQualityType
{
	UltraQuality = 0,
	Quality = 1,
	Balanced = 2,
	Performance = 3,
}
