/*
 * Steps of the display quality test, numbered from 0 (Fov) to 9 (FinalStep).
 */
namespace VR.Tool.WpfApp.Enums;

public enum DisplayQualityTestStepType
{
	Fov = 0,
	Red = 1,
	Green = 2,
	Blue = 3,
	White = 4,
	Black = 5,
	Grayscale = 6,
	Image = 7,
	Noise = 8,
	FinalStep = 9,
}
