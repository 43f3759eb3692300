/*
 * Targets chosen by /select in App.ParseArguments, defaulting to SDK.
 */
namespace RenbeDex.Enums
{
    public enum Installer
    {
        SDK = 0,
        OPENVR = 1,
        OPENXR = 2,
        FREE_SLOT = 3, // never used (OpenVR -> driver_dorranixspace)
        SDK_DEV = 4,
        SVC = 5,
        SOM_AUDIO = 6
    }
}
