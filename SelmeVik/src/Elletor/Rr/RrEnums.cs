/*
 * Enumerations for registry change notifications and for the results of registry operations.
 */
namespace Elletor.Rr
{
    /// <summary>
    /// Action code of a native registry change notification.
    /// </summary>
    public enum RegistryChange : int
    {
        Changed = 0,
        Removed = 1,
    }


    /// <summary>
    /// Uses the same 0 and 1 as RegistryChange plus Unknown at -1, so casting a RegistryChange
    /// value keeps its meaning.
    /// </summary>
    public enum RegisterChangeType : int
    {
        Unknown = -1,
        ValueChanged = 0,
        KeyRemoved = 1,
    }


    public enum RegistryResult : int
    {
        Unknown = -1,
        Ok = 0,
        /// <summary>
        /// These codes start at 100, where ClientResult's 100 means NotRunning, so cast an int only
        /// into the enum it came from.
        /// </summary>
        InvalidArgument = 100,
        NotImplemented = 101,
        FileError = 102,
        JsonParsingError = 103,
        KeyDoesNotExist = 104,
        ValueDoesNotExist = 105,
        NotAKey = 106,
        ValueNotAnObject = 107,
        KeyToValueNotAllowed = 108,
        ValueToKeyNotAllowed = 109,
        InvalidValueName = 110,
    }
}
