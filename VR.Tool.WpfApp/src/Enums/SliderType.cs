/*
 * Slider variants; the values are implicit, from Primitive = 0 to QualitySlider = 2.
 */
namespace VR.Tool.WpfApp.Enums;

public enum SliderType
{
	Primitive,
	WithLabels,
	QualitySlider,
}
