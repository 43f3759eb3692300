/*
 * Sealed, concrete BaseException with only the standard constructors and no extra data.
 */
namespace Selvelix.Common.Exceptions;

public sealed class GeneralException : BaseException
{
    public GeneralException()
    {
    }

    public GeneralException(string message)
        : base(message)
    {
    }

    public GeneralException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
