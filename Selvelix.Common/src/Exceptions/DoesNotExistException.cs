/*
 * Sealed exception with only the standard constructors; it derives from Exception directly, not
 * from BaseException.
 */
namespace Selvelix.Common.Exceptions;

public sealed class DoesNotExistException : Exception
{
    public DoesNotExistException(string message)
        : base(message)
    {
    }

    public DoesNotExistException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    public DoesNotExistException()
    {
    }
}
