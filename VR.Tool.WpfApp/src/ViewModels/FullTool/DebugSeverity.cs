/*
 * Log severities ordered from Trace (0) to Error (4); higher values are more severe.
 */
namespace VR.Tool.WpfApp.ViewModels.FullTool;

public enum DebugSeverity
{
	Trace = 0,
	Debug = 1,
	Info = 2,
	Warning = 3,
	Error = 4,
}
