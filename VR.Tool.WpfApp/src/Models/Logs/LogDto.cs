/*
 * LogDto holds one log event's level, time, message and optional exception text, and
 * LogDtoConverter writes each as a single readable string instead of a JSON object.
 */
using Newtonsoft.Json;
using Serilog.Events;

namespace VR.Tool.WpfApp.Models.Logs;

public class LogDto
{
    public LogEventLevel Level { get; }
    public DateTimeOffset DateTimeOffset { get; }
    public string Message { get; }
    public string? ExceptionText { get; }

    public LogDto(LogEventLevel level, DateTimeOffset dateTimeOffset, string message, string? exceptionText = null)
    {
        Level = level;
        DateTimeOffset = dateTimeOffset;
        Message = message;
        ExceptionText = exceptionText;
    }
}

public class LogDtoConverter: JsonConverter<LogDto>
{
    public override LogDto? ReadJson(JsonReader reader, Type objectType, LogDto? existingValue, bool hasExistingValue, JsonSerializer serializer)
    {
        // Only writing is supported, so JSON holding these strings cannot be read back into LogDto
        // objects.
        throw new NotSupportedException();
    }

    public override void WriteJson(JsonWriter writer, LogDto? value, JsonSerializer serializer)
    {
        // Null is written as the text "null", not a JSON null. Otherwise, level Error with message
        // "Disk full" and exception "E" gives "<local time> - Error - Disk full - E", and the last
        // part is dropped when there is no exception.
        if (value == null) writer.WriteValue("null");
        else writer.WriteValue($"{value.DateTimeOffset.ToLocalTime()} - {Enum.GetName(value.Level)} - {value.Message}{(value.ExceptionText == null ? string.Empty : " - " + value.ExceptionText)}");
    }
}
