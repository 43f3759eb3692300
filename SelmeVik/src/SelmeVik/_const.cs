/*
 * Enumerations for service selection, settings interface results and camera flags.
 */
using Elletor.Rr;
using Elletor.Rr.Client;

namespace SelmeVik
{
    /// <summary>
    /// Selects the backend service; Elletor is the zero default.
    /// </summary>
    public enum ServiceType : int
    {
        Elletor = 0,
        Som = 1,
        /// <summary>
        /// Vrstorm and Dorranix are aliases equal to Elletor (0) and Som (1).
        /// </summary>
        Vrstorm = Elletor,
        Dorranix = Som,
    }


    public enum SettingsInterfaceResult : int
    {
        UnknownError = -1,
        Ok = 0,
        DllNotFound = 1,
        InitError = 2,
        ServiceNotInstalled = 3,
        CantStartService = 4,
        CantInitRegistryClient = 5,
    }


    /// <summary>
    /// Foveated (1) and Foveated3x3 (2) are separate bits, so both can be set as 3.
    /// </summary>
    public enum CameraFlags : int
    {
        None = 0,
        Foveated = 1,
        Foveated3x3 = 2,
    }
}
