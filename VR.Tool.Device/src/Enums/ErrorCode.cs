/*
 * Explicit error codes, zero for None, carried by ResponseErrorException and similar.
 */
namespace VR.Tool.Device.Enums
{
    public enum ErrorCode
    {
        None = 0,
        InvalidSignature = 1,
        DifferentSn = 2,
        RtcCodeUsedUp = 3,
        BasicError = 4
    }
}
