/*
 * Sealed Exception subclass with only the standard constructors; a handler that catches
 * BaseException will not see it.
 */
namespace Selvelix.Common.Exceptions;

public sealed class UnprocessableException : Exception
{
    public UnprocessableException(string message)
        : base(message)
    {
    }

    public UnprocessableException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    public UnprocessableException()
    {
    }
}
