/*
 * Declares the popups that views and services use: yes-or-no decisions, selections, text input, a
 * license agreement, colour picking, messages and a waiting dialog with progress. The waiting
 * members take the same arguments as those of IWaitDialogProvider.
 */
using System.Drawing;
using FluentValidation;
using VR.Tool.Common.Enums;

namespace VR.Tool.Common.Providers;

/// <summary>
/// Shows the application's modal popups and its waiting dialog.
/// </summary>
public interface IPopupWindowProvider
{
    /// <summary>
    /// Each popup takes its button types from PopupButtonType, so the caller picks the labels, such
    /// as Yes and No, per call.
    /// </summary>
    bool ShowDecisionAndGetResult(string text, PopupButtonType confirmButtonType,
        PopupButtonType declineButtonType, string? caption = null);

    (bool, T?) ShowSelectionAndGetResult<T>(string text, T[] itemsSource,
        PopupButtonType confirmButtonType, PopupButtonType declineButtonType, T? preselectedItem = null)
        where T : class;

    void ShowInformationAndWaitForClose(string text, string caption,
        PopupButtonType confirmButtonType = PopupButtonType.Ok);

    void ShowTextAndWaitForClose(string text, string caption,
        PopupButtonType confirmButtonType = PopupButtonType.Ok);

    (bool, string) ShowInputAndGetResult(string caption, PopupButtonType confirmButtonType,
        PopupButtonType declineButtonType, string? inputText = null, IValidator<string>? validator = null);

    bool ShowLicenseAndGetAgreement(string caption, string text, PopupButtonType confirmButtonType,
        PopupButtonType declineButtonType);

    /// <summary>
    /// The nullable result leaves room for a call that yields no colour.
    /// </summary>
    Color? ShowColorPickerAndGetResult(Color color, PopupButtonType confirmButtonType = PopupButtonType.Ok,
        PopupButtonType declineButtonType = PopupButtonType.Cancel);

    void ShowWarningAndWaitForClose(string description, PopupButtonType confirmButtonType = PopupButtonType.Ok);

    /// <summary>
    /// Unlike the warning, the error popup lets the caller choose whether the main window owns it.
    /// </summary>
    void ShowErrorAndWaitForClose(string description, PopupButtonType confirmButtonType = PopupButtonType.Ok,
        bool setMainWindowAsAnOwner = true);

    void ShowWaiting(string text, bool isIndeterminate = true, CancellationTokenSource? cancellationTokenSource = null,
        int progressMaximum = 100, bool setMainWindowAsAnOwner = true);

    /// <summary>
    /// Takes the task whose result the caller gets back; the other parameters match ShowWaiting.
    /// </summary>
    Task<TResult> ShowWaitingAsync<TResult>(Task<TResult> task, string text, bool isIndeterminate = true,
        CancellationTokenSource? cancellationTokenSource = null, int progressMaximum = 100,
        bool setMainWindowAsAnOwner = true);

    void ReportWaitingProgress(int value);

    /// <summary>
    /// Takes a long, while the progressMaximum of ShowWaiting is an int.
    /// </summary>
    void UpdateWaitingProgressMaximum(long value);

    Task CloseWaitingAsync();
}
