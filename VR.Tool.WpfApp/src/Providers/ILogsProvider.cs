/*
 * Reads every stored log entry and returns them as an array of LogDto.
 */
using VR.Tool.WpfApp.Models.Logs;

namespace VR.Tool.WpfApp.Providers;

public interface ILogsProvider
{
	LogDto[] ReadAllLogs();
}
