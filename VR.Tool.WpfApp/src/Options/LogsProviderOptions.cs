/*
 * Log location settings: a root directory, a file name prefix and a file name date format, all as
 * strings.
 */
namespace VR.Tool.WpfApp.Options
{
    public class LogsProviderOptions
    {
        public string RootLogsDirectory { get; set; } = default!;
        public string LogFileNamePrefix { get; set; } = default!;
        public string LogFileNameDateFormat { get; set; } = default!;
    }
}
