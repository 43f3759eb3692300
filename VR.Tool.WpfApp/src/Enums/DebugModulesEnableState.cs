/*
 * Sums up whether all, none or only some debug modules are enabled.
 */
namespace VR.Tool.WpfApp.Enums;

public enum DebugModulesEnableState
{
	AllEnabled = 0,
	AllDisabled = 1,
	SomeEnabled = 2,
}
