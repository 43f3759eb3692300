/*
 * Abstract base for the library's own exceptions, adding nothing beyond the three standard
 * Exception constructors.
 */
namespace Selvelix.Common.Exceptions;

public abstract class BaseException : Exception
{
    public BaseException()
    {
    }

    public BaseException(string message)
        : base(message)
    {
    }

    public BaseException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
