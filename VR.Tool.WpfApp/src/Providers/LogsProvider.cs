/*
 * Reads the compact-JSON Serilog files in a log folder beside the executable into LogDto objects.
 * The constructor fixes the folder and a file-name pattern from options; ReadAllLogs lists every
 * file, checks its name against the pattern, then streams each file's events in order into one
 * array.
 */
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Serilog.Formatting.Compact.Reader;
using VR.Tool.WpfApp.Extensions;
using VR.Tool.WpfApp.Models.Logs;
using VR.Tool.WpfApp.Options;

namespace VR.Tool.WpfApp.Providers;

public class LogsProvider : ILogsProvider
{
    private readonly string _rootLogFilesDirectory;
    private readonly string _logFileNameDateFormat;
    private readonly Regex _logFileNameRegex;

    public LogsProvider(IOptions<LogsProviderOptions> options)
    {
        _rootLogFilesDirectory = Path.Combine(
            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)!,
            options.Value.RootLogsDirectory);

        _logFileNameDateFormat = options.Value.LogFileNameDateFormat;
        // Group 1 is the configured prefix and group 2 exactly eight digits; the whole
        // extensionless file name must match, with nothing before or after.
        _logFileNameRegex = new Regex($"^({options.Value.LogFileNamePrefix})(\\d{{8}})$");
    }

    public LogDto[] ReadAllLogs()
    {
        var logs = new List<LogDto>();

        var paths = GetLogFilePaths(_rootLogFilesDirectory);

        foreach (var path in paths)
        {
            // Any file whose name fails the pattern makes GetDateTimeFromLogFileName throw, which
            // aborts the whole read rather than skipping that file.
            var fileName = GetFileName(path);
            var dateTime = GetDateTimeFromLogFileName(fileName);

            // FileShare.ReadWrite lets a file still open for writing by the logger be read.
            using var reader = new StreamReader(new FileStream(path,
                FileMode.Open, FileAccess.Read, FileShare.ReadWrite));

            var logEventReader = new LogEventReader(reader);
            while (logEventReader.TryRead(out var logEvent))
            {
                logs.Add(logEvent.ToDto());
            }
        }

        return logs.ToArray();
    }

    private string GetFileName(string path)
    {
        return Path.GetFileNameWithoutExtension(path);
    }

    private string[] GetLogFilePaths(string path)
    {
        return Directory.GetFiles(path);
    }

    private DateTime GetDateTimeFromLogFileName(string fileName)
    {
        var match = _logFileNameRegex.Match(fileName);

        if (!match.Success)
        {
            throw new InvalidOperationException("Invalid log filename format");
        }

        // The eight digits parse with the configured date format in the invariant culture; a
        // format that does not fit them throws FormatException.
        return DateTime.ParseExact(match.Groups[2].Value, _logFileNameDateFormat,
            CultureInfo.InvariantCulture);
    }
}
