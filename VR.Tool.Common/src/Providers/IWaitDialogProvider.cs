namespace VR.Tool.Common.Providers;

/// <summary>
/// Shows one waiting dialog at a time, with optional progress.
/// </summary>
public interface IWaitDialogProvider
{
    void Wait(string text, bool isIndeterminate = true, CancellationTokenSource? cancellationTokenSource = null,
        int progressMaximum = 100, bool setMainWindowAsAnOwner = true);

    void ReportProgress(int value);

    void UpdateProgressMaximum(long value);

    Task CloseAsync();
}
