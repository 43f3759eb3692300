namespace VR.Tool.Common.Enums;

/// <summary>
/// The buttons a popup window can show.
/// </summary>
public enum PopupButtonType
{
    None,
    Ok,
    Cancel,
    OkCancel,
    Yes,
    No,
    Primary,
    Update,
    Start,
    Skip,
    Next,
    Extract,
    Submit,
    Info,
    Confirm,
    Close,
    AcceptLicense
}
