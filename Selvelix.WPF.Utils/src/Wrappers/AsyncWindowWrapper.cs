/*
 * Pairs a BaseWindow with the task returned by its ShowDialogAsync extension, so callers can later
 * await the window's closing, or close it and then wait. The static helper sets the owner, starts
 * the dialog and returns the wrapper.
 */
using System.Threading.Tasks;
using System.Windows;
using Selvelix.Common;
using Selvelix.WPF.Utils.Extensions;
using Selvelix.WPF.Utils.Windows;

namespace Selvelix.WPF.Utils.Wrappers;

public static class AsyncWindowWrapper
{
    public static AsyncWindowWrapper<TWindow> ShowDialogAsynchronously<TWindow>(TWindow window, Window? owner = null) where TWindow : BaseWindow, new()
    {
        Guard.IsNotNull(window, nameof(window));
        
        var result = new AsyncWindowWrapper<TWindow>(window)
        {
            Window = { Owner = owner }
        };
        result.ShowDialogAsynchronously();
        return result;
    }
}

public sealed class AsyncWindowWrapper<TWindow> where TWindow : BaseWindow
{
    private Task? _task;

    public AsyncWindowWrapper(TWindow window)
    {
        Window = window;
    }

    public Task? Task => _task;

    public TWindow Window { get; }

    public void ShowDialogAsynchronously()
    {
        _task = Window.ShowDialogAsync();
    }

    public async Task WaitForWindowToCloseAsync()
    {
        // Before ShowDialogAsynchronously has been called there is no task, so this returns at
        // once.
        if(_task is null)
        {
            return;
        }
        // ConfigureAwait(true) resumes on the captured context, so a caller on the UI thread
        // continues there.
        await _task.ConfigureAwait(true);
    }

    public async Task CloseAsync()
    {
        Window.Close();
        await WaitForWindowToCloseAsync().ConfigureAwait(true);
    }
}
