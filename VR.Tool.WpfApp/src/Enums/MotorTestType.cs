/*
 * How a motor test drives the motors: random values or min/max extremes.
 */
namespace VR.Tool.WpfApp.Enums;

public enum MotorTestType
{
	Random = 0,
	MinMax = 1,
}
