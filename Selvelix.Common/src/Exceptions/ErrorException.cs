/*
 * Generic exception that carries a typed error code along with the message, plus a factory whose
 * generic method lets the code's type be inferred at the call site.
 */
namespace Selvelix.Common.Exceptions;

public class ErrorException<TErrorCode> : BaseException
{
    public TErrorCode ErrorCode { get; }

    public ErrorException(TErrorCode errorCode)
    {
        ErrorCode = errorCode;
    }

    public ErrorException(TErrorCode errorCode, string message)
        : base(message)
    {
        ErrorCode = errorCode;
    }

    /// <summary>
    /// The constructors without a code leave ErrorCode at the default value of TErrorCode.
    /// </summary>
    public ErrorException()
    {
    }

    public ErrorException(string message)
        : base(message)
    {
    }

    public ErrorException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}

public static class ErrorExceptionFactory
{
    public static ErrorException<TErrorCode> Create<TErrorCode>(TErrorCode errorCode)
    {
        return new ErrorException<TErrorCode>(errorCode);
    }
}
