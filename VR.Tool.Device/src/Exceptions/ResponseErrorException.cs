/*
 * Exception for an error response; with no arguments it carries ErrorCode.BasicError and the
 * message "Response error".
 */
using VR.Tool.Device.Enums;

namespace VR.Tool.Device.Exceptions;

public class ResponseErrorException : Exception
{
    public ErrorCode ErrorCode { get; } = ErrorCode.BasicError;

    public ResponseErrorException(ErrorCode errorCode = ErrorCode.BasicError, string errorMessage = "Response error") : base(errorMessage)
    {
        this.ErrorCode = errorCode;
    }
}
