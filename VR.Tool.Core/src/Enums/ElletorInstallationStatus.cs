/*
 * Sixteen outcomes with implicit values, Success = 0 first; inserting or reordering members shifts
 * every later number, so any number stored elsewhere would then mean a different member.
 */
namespace VR.Tool.Core.Enums;

public enum ElletorInstallationStatus
{
    Success,
    SteamNotPresent,
    SteamVrNotPresent,
    InstallFailure,
    ShutdownSteam,
    RequireHmdSetupFailure,
    NeedsUpdate,
    OpenVrDisabled,
    OpenVrEnabled,
    FailInitSdk,
    FailLoadDll,
    FailShowSettings,
    FailRunService,
    ServiceRunning,
    OpenXrEnabled,
    OpenXrDisabled
}
