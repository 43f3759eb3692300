/*
 * Client result codes grouped by hundreds. Ok is 0 and Unknown is -1. The 100s report client state
 * and argument errors, the 200s registry errors and the 300s server errors.
 */
namespace Elletor.Rr.Client
{
    public enum ClientResult : int
    {
        Unknown = -1,
        Ok = 0,
        NotRunning = 100,
        NotConnected = 101,
        NotImplemented = 102,
        Starting = 103,
        ShuttingDown = 104,
        Terminated = 105,
        InvalidArgument = 106,
        InvalidSubId = 107,
        InvalidMode = 108,
        DllLoadFailed = 109,
        /// <summary>
        /// Registry codes 200 to 210 are the RegistryResult codes plus 100, in the same order. For
        /// example, FileError 102 matches RegistryFileError 202.
        /// </summary>
        RegistryInvalidArgument = 200,
        RegistryNotImplemented = 201,
        RegistryFileError = 202,
        RegistryJsonParsingError = 203,
        RegistryKeyDoesNotExist = 204,
        RegistryValueDoesNotExist = 205,
        RegistryNotAKey = 206,
        RegistryValueNotAnObject = 207,
        RegistryKeyToValueNotAllowed = 208,
        RegistryValueToKeyNotAllowed = 209,
        RegistryInvalidValueName = 210,
        ServerInternalError = 300,
        ServerOperationNotSupported = 301,
    }
}
