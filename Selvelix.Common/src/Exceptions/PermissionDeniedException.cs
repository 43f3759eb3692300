/*
 * Sealed exception with the standard message and inner-exception constructors, derived straight
 * from Exception, so handlers catching BaseException miss it.
 */
namespace Selvelix.Common.Exceptions;

public sealed class PermissionDeniedException : Exception
{
    public PermissionDeniedException(string message)
        : base(message)
    {
    }

    public PermissionDeniedException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    public PermissionDeniedException()
    {
    }
}
