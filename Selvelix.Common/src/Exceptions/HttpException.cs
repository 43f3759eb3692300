/*
 * Exception that describes an HTTP failure by an optional status code and response body. Message
 * is rebuilt on every read from those two values plus any base message, and ToString puts the body
 * in front of the standard exception text.
 */
using System.Net;
using System.Text;

namespace Selvelix.Common.Exceptions;

public sealed class HttpException : BaseException
{
    public HttpException()
    {
    }

    public HttpException(string message)
        : base(message)
    {
    }

    public HttpException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    public HttpException(HttpStatusCode? statusCode, string? content = default)
        : base(string.Empty)
    {
        StatusCode = statusCode;
        Content = content;
    }

    public HttpStatusCode? StatusCode { get; }

    public string? Content { get; }

    public override string Message
    {
        get
        {
            var messageBuilder = new StringBuilder();
            // Null values print as empty text, so a 404 status with no content gives "StatusCode:
            // NotFound" followed by "Content: ".
            messageBuilder.AppendLine($"StatusCode: {StatusCode}");
            messageBuilder.AppendLine($"Content: {Content}");

            if (!string.IsNullOrWhiteSpace(base.Message))
            {
                messageBuilder.AppendLine($"Message: {base.Message}");
            }

            return messageBuilder.ToString();
        }
    }

    public override string ToString()
    {
        var toStringBuilder = new StringBuilder();
        toStringBuilder.AppendLine($"Content: {Content}");
        toStringBuilder.AppendLine(base.ToString());
        return toStringBuilder.ToString();
    }
}
