namespace Selvelix.Common.Enums;
/// <summary>
/// Failure action
/// Source: <a href="https://learn.microsoft.com/en-us/windows/win32/api/winsvc/ns-winsvc-sc_action" /> Structure (winsvc.h)
/// </summary>
public enum FailureActionType
{
    /// <summary>
    /// No action.
    /// </summary>
    TakeNoAction,
    /// <summary>
    /// Values are set explicitly to match the SC_ACTION codes, with no action at zero and run after
    /// restart and reboot.
    /// </summary>
    Run = 3,
    /// <summary>
    /// Restart the service.
    /// </summary>
    Restart = 1,
    /// <summary>
    /// Reboot the computer by broadcasting a WM_QUERYENDSESSION message to all applications and drivers. Applications and drivers can use this message to save files and stop execution.
    /// </summary>
    Reboot = 2
}
