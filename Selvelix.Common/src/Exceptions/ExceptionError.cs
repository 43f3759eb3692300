/*
 * Snapshot of an exception as plain data: the message becomes Title and each Exception.Data entry
 * is copied with a string key and a JSON string value.
 */
using Newtonsoft.Json;

namespace Selvelix.Common.Exceptions;

public sealed class ExceptionError
{
    public string Title { get; set; }

    public Dictionary<string, string> Data { get; } = new();

    public ExceptionError()
    {
    }

    public ExceptionError(Exception exception)
    {
        Guard.IsNotNull(exception);

        Title = exception.Message;

        // Переносим значения из свойства Data исключения, сериализуя их в JSON.
        foreach (var key in exception.Data.Keys)
        {
            var keyString = Guard.IsNotNull(key.ToString());
            // JSON encoding lets a value of any type fit the string dictionary.
            var valueJsonString = JsonConvert.SerializeObject(exception.Data[key]);
            Data.Add(keyString, valueJsonString);
        }
    }
}
