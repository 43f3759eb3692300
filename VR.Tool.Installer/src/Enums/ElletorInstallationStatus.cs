/*
 * Lists the outcomes an installer step can report: success, missing Steam prerequisites, enable or
 * disable states, and failures to load, run, create or write.
 */
namespace VR.Tool.Installer.Enums
{
    public enum ElletorInstallationStatus
    {
        /// <summary>
        /// Because every value is explicit, reordering the members leaves each number unchanged.
        /// </summary>
        Success = 0,
        SteamNotPresent = 1,
        SteamVrNotPresent = 2,
        InstallFailure = 3,
        ShutdownSteam = 4,
        RequireHmdSetupFailure = 5,
        NeedsUpdate = 6,
        OpenVrDisabled = 7,
        OpenVrEnabled = 8,
        FailInitSdk = 9,
        FailLoadDll = 10,
        FailShowSettings = 11,
        FailRunService = 12,
        ServiceRunning = 13,
        OpenXrEnabled = 14,
        OpenXrDisabled = 15,
        CantEnableService = 16,
        Versions = 17,
        CantCreateFolders = 18,
        CantWriteFiles = 19,
        UninstallFailure = 20,
        UnspecifiedError = 21
    }
}
