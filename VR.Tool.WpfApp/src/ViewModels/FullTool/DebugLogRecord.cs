/*
 * One parsed debug log line: time offset, severity, source tag and message text.
 */
namespace VR.Tool.WpfApp.ViewModels.FullTool;

public record DebugLogRecord(TimeSpan Time, DebugSeverity Level, string Tag, string Message);
