/*
 * Keeps at most one wait dialog open at a time; Wait shows it through AsyncWindowWrapper and
 * returns without waiting for the dialog to close. Wait creates the view model and window,
 * ReportProgress and UpdateProgressMaximum change that view model, and CloseAsync closes the
 * window and clears the wrapper so another Wait can follow.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Extensions.DependencyInjection;
using Selvelix.Common;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Wrappers;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.WpfApp.PopupWindows;
using VR.Tool.WpfApp.ViewModels.PopupWindow;

namespace VR.Tool.WpfApp.Providers;

public sealed class WaitDialogProvider : IWaitDialogProvider
{
    private readonly IServiceProvider _serviceProvider;

    /// <summary>
    /// Non-null while a dialog is shown; Wait checks it to refuse a second dialog, and CloseAsync
    /// resets it.
    /// </summary>
    private AsyncWindowWrapper<PopupWindow>? _wrapper;
    /// <summary>
    /// Created by each Wait and kept after the dialog closes, so progress calls go to the view
    /// model of the latest dialog.
    /// </summary>
    private WaitingPopupViewModel? _waitingPopupViewModel;

    public WaitDialogProvider(IServiceProvider serviceProvider)
        => _serviceProvider = serviceProvider;

    public void Wait(string text, bool isIndeterminate = true, CancellationTokenSource? cancellationTokenSource = null,
        int progressMaximum = 100, bool setMainWindowAsAnOwner = true)
    {
        if (_wrapper != null)
            throw new InvalidOperationException("Cannot show new waiting dialog while some other is shown.");

        _waitingPopupViewModel = new WaitingPopupViewModel();
        _waitingPopupViewModel.Text = text;
        _waitingPopupViewModel.IsIndeterminate = isIndeterminate;
        _waitingPopupViewModel.ProgressMaximum = progressMaximum;

        // Only a supplied token source turns the confirm button into Cancel and makes it cancel
        // that source; without one, the button is left as the view model sets it.
        if (cancellationTokenSource != null)
        {
            _waitingPopupViewModel.ConfirmButtonType = PopupButtonType.Cancel;
            _waitingPopupViewModel.ConfirmDialogCommand = new RelayCommand(_ => cancellationTokenSource.Cancel());
        }

        var window = new PopupWindow();
        window.DataContext = _waitingPopupViewModel;

        if (setMainWindowAsAnOwner)
        {
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            var mainWindow = _serviceProvider.GetRequiredService<MainWindow>();
            _wrapper = AsyncWindowWrapper.ShowDialogAsynchronously(window, mainWindow);
        }
        else
        {
            window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            _wrapper = AsyncWindowWrapper.ShowDialogAsynchronously(window);
        }
    }

    public void ReportProgress(int value)
    {
        Guard.IsNotNullInContext(_waitingPopupViewModel, nameof(_waitingPopupViewModel));

        // Reporting on an indeterminate dialog throws, so progress needs a dialog opened with
        // isIndeterminate set to false.
        if (_waitingPopupViewModel.IsIndeterminate)
            throw new InvalidOperationException("Progress cannot be reported when the dialog is indeterminate.");

        _waitingPopupViewModel.Progress.Report(value);
    }

    public void UpdateProgressMaximum(long value)
    {
        Guard.IsNotNullInContext(_waitingPopupViewModel, nameof(_waitingPopupViewModel));
        _waitingPopupViewModel.ProgressMaximum = value;
    }

    public async Task CloseAsync()
    {
        // Calling this with nothing shown does nothing, so closing twice is harmless.
        if (_wrapper != null)
        {
            await _wrapper.CloseAsync();
            _wrapper = null;
        }
    }
}
