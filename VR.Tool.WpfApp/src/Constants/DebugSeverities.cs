/*
 * Severity labels as strings, TRACE to ERROR; Warning is written WARN.
 */
namespace VR.Tool.WpfApp.Constants;

public static class DebugSeverities
{
	public const string Trace = "TRACE";
	public const string Debug = "DEBUG";
	public const string Info = "INFO";
	public const string Warning = "WARN";
	public const string Error = "ERROR";
}
