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
    /// Declaration order follows the SC_ACTION values, with no action at zero and run after
    /// restart, so inserting a member shifts every later value.
    /// </summary>
    Run,
    /// <summary>
    /// Restart the service.
    /// </summary>
    Restart,
    /// <summary>
    /// Reboot the computer by broadcasting a WM_QUERYENDSESSION message to all applications and drivers. Applications and drivers can use this message to save files and stop execution.
    /// </summary>
    Reboot
}
