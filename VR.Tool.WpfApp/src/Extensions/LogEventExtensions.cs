/*
 * Converts a Serilog LogEvent into a LogDto holding its level, timestamp, message template and
 * exception text.
 */
using Serilog.Events;
using VR.Tool.WpfApp.Models.Logs;

namespace VR.Tool.WpfApp.Extensions;

public static class LogEventExtensions
{
    public static LogDto ToDto(this LogEvent logEvent)
    {
        string? exceptionString = null;

        if (logEvent.Exception is not null)
        {
            exceptionString = logEvent.Exception.ToString();
        }

        // MessageTemplate.ToString() gives the template text with its placeholders, not the
        // message with property values filled in.
        return new LogDto(logEvent.Level, logEvent.Timestamp, logEvent.MessageTemplate.ToString(), exceptionString);
    }
}
