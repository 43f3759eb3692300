/*
 * Shows modal popups over the main window for decisions, selections, text input, information,
 * warnings, errors, long text, license agreements and color picking, and forwards wait-dialog
 * calls to IWaitDialogProvider. Each popup method fills a view model on the calling thread. Then,
 * inside _context.Invoke, it builds a PopupWindow, wires the view model's confirm and cancel
 * commands to set DialogResult or close the window, by default makes MainWindow from the service
 * provider its owner, and blocks in ShowDialog. Results are read from DialogResult and the view
 * model after the dialog closes, so these calls return only once the user has dismissed the popup.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;
using Selvelix.Common;
using Selvelix.WPF.Utils;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Wrappers;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Helpers;
using VR.Tool.WpfApp.PopupWindows;
using VR.Tool.WpfApp.ViewModels.PopupWindow;

namespace VR.Tool.WpfApp.Providers;

public sealed class PopupWindowProvider : IPopupWindowProvider
{
    /// <summary>
    /// Every method reads its results only after Invoke returns, so each depends on the delegate
    /// having finished by then.
    /// </summary>
    private readonly IContext _context;
    /// <summary>
    /// MainWindow is resolved at show time for each popup rather than held in a field.
    /// </summary>
    private readonly IServiceProvider _serviceProvider;
    /// <summary>
    /// Wait-dialog calls below are passed straight to this provider, which holds the dialog's
    /// state.
    /// </summary>
    private readonly IWaitDialogProvider _waitDialogProvider;

    public PopupWindowProvider(IContext context, IServiceProvider serviceProvider,
        IWaitDialogProvider waitDialogProvider)
    {
        _context = context;
        _serviceProvider = serviceProvider;
        _waitDialogProvider = waitDialogProvider;
    }

    /// <summary>
    /// Returns true when the user confirms and false when they decline; caption stays null when
    /// omitted.
    /// </summary>
    public bool ShowDecisionAndGetResult(string text, PopupButtonType confirmButtonType,
        PopupButtonType declineButtonType, string? caption = null)
    {
        var viewModel = new DecisionPopupViewModel();
        viewModel.Text = text;
        viewModel.Caption = caption;
        viewModel.ConfirmButtonType = confirmButtonType;
        viewModel.DeclineButtonType = declineButtonType;

        // Written inside the Invoke delegate and read afterwards, so the result depends on the
        // delegate having run to the end.
        var result = default(bool?);

        _context.Invoke(() =>
        {
            var window = new PopupWindow();

            // Setting DialogResult closes a window shown with ShowDialog, so each command both
            // ends the dialog and records the choice.
            viewModel.ConfirmDialogCommand = new RelayCommand(_ => { window.DialogResult = true; });
            viewModel.CancelDialogCommand = new RelayCommand(_ => { window.DialogResult = false; });

            // An owner plus CenterOwner places the popup centered over the main window and keeps
            // it in front of that window.
            window.Owner = _serviceProvider.GetRequiredService<MainWindow>();
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.DataContext = viewModel;
            window.ShowDialog();

            // After ShowDialog returns, DialogResult is true only through the confirm command;
            // closing the window any other way leaves it false.
            result = window.DialogResult.Value;
        });

        return result.Value;
    }

    /// <summary>
    /// Lets the user pick one of itemsSource, optionally starting from preselectedItem, and returns
    /// whether they confirmed together with the view model's SelectedItem. The item is returned
    /// even on cancel, so the flag decides whether to use it.
    /// </summary>
    public (bool, T?) ShowSelectionAndGetResult<T>(string text, T[] itemsSource,
        PopupButtonType confirmButtonType, PopupButtonType declineButtonType, T? preselectedItem = null)
        where T : class
    {
        var viewModel = new SelectionPopupViewModel<T>();
        viewModel.Text = text;
        viewModel.ConfirmButtonType = confirmButtonType;
        viewModel.DeclineButtonType = declineButtonType;
        viewModel.ItemsSource = itemsSource;
        viewModel.SelectedItem = preselectedItem;

        // Here Invoke returns the delegate's value, so the confirmed flag comes back directly
        // instead of through a captured local.
        var result = _context.Invoke(() =>
        {
            var window = new PopupWindow();

            viewModel.ConfirmDialogCommand = new RelayCommand(_ => { window.DialogResult = true; });
            viewModel.CancelDialogCommand = new RelayCommand(_ => { window.DialogResult = false; });

            window.Owner = _serviceProvider.GetRequiredService<MainWindow>();
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.DataContext = viewModel;
            window.ShowDialog();

            return window.DialogResult.Value;
        });

        // SelectedItem is read after the dialog closes, so it holds whatever the user last
        // selected, starting from preselectedItem.
        return (result, viewModel.SelectedItem);
    }

    /// <summary>
    /// Shows an informational message with a caption; the single confirm button only closes the
    /// window, so no result is read.
    /// </summary>
    public void ShowInformationAndWaitForClose(string text, string caption,
        PopupButtonType confirmButtonType = PopupButtonType.Ok)
    {
        var viewModel = new InformationPopupViewModel();
        viewModel.Text = text;
        viewModel.Caption = caption;
        viewModel.InformationPopupType = Enums.InformationPopupType.Information;
        viewModel.ConfirmButtonType = confirmButtonType;

        _context.Invoke(() =>
        {
            var window = new PopupWindow();

            viewModel.ConfirmDialogCommand = new RelayCommand(_ => window.Close());

            window.Owner = _serviceProvider.GetRequiredService<MainWindow>();
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.DataContext = viewModel;
            window.ShowDialog();
        });
    }

    /// <summary>
    /// Follows the same flow as the information popup, but uses the large-text view model and an
    /// enlarged window.
    /// </summary>
    public void ShowTextAndWaitForClose(string text, string caption,
        PopupButtonType confirmButtonType = PopupButtonType.Ok)
    {
        var viewModel = new LargeTextPopupViewModel();
        viewModel.Text = text;
        viewModel.Caption = caption;
        viewModel.ConfirmButtonType = confirmButtonType;

        _context.Invoke(() =>
        {
            var window = new PopupWindow();

            // Scales the window's starting size so long text has more room; for example, a 400 by
            // 300 window becomes 520 by 450.
            window.Width *= 1.3;
            window.Height *= 1.5;
            viewModel.ConfirmDialogCommand = new RelayCommand(_ => window.Close());

            window.Owner = _serviceProvider.GetRequiredService<MainWindow>();
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.DataContext = viewModel;
            window.ShowDialog();
        });
    }

    /// <summary>
    /// Returns whether the user confirmed, together with the text as it stood when the dialog
    /// closed. A null inputText starts from an empty box, and validator, when given, is handed to
    /// the view model.
    /// </summary>
    public (bool, string) ShowInputAndGetResult(string caption, PopupButtonType confirmButtonType,
        PopupButtonType declineButtonType, string? inputText = null, IValidator<string>? validator = null)
    {
        var viewModel = new InputPopupViewModel();
        viewModel.Text = caption;
        viewModel.ConfirmButtonType = confirmButtonType;
        viewModel.DeclineButtonType = declineButtonType;
        viewModel.InputText = inputText ?? string.Empty;
        viewModel.Validator = validator;

        var result = _context.Invoke(() =>
        {
            var window = new PopupWindow();

            viewModel.ConfirmDialogCommand = new RelayCommand(_ =>
            {
                // Confirm does nothing while the view model reports unconfirmed changes, so the
                // dialog stays open until that flag clears; cancel is never blocked.
                if (viewModel.HasUnconfirmedChanges)
                {
                    return;
                }

                window.DialogResult = true;
            });
            viewModel.CancelDialogCommand = new RelayCommand(_ => { window.DialogResult = false; });

            window.Owner = _serviceProvider.GetRequiredService<MainWindow>();
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.DataContext = viewModel;
            window.ShowDialog();

            // The text is returned on cancel too, so the flag decides whether to use it.
            return (window.DialogResult.Value, viewModel.InputText);
        });

        return result;
    }

    /// <summary>
    /// Asks the user to accept a license text and returns true only when they confirm.
    /// </summary>
    public bool ShowLicenseAndGetAgreement(string caption, string text, PopupButtonType confirmButtonType,
        PopupButtonType declineButtonType)
    {
        var viewModel = new LicenseAgreementPopupViewModel();
        viewModel.Caption = caption;
        viewModel.Text = text;
        viewModel.ConfirmButtonType = confirmButtonType;
        viewModel.DeclineButtonType = declineButtonType;

        var result = false;

        _context.Invoke(() =>
        {
            // MainWindow is resolved once here because it both sizes and owns the popup.
            var mainWindow = _serviceProvider.GetRequiredService<MainWindow>();
            var window = new PopupWindow();
            // Sizes the popup to 85% of the main window's current rendered size; for example, 1000
            // by 800 gives 850 by 680.
            window.Width = mainWindow.ActualWidth * .85;
            window.Height = mainWindow.ActualHeight * .85;

            viewModel.ConfirmDialogCommand = new RelayCommand(_ => { window.DialogResult = true; });
            viewModel.CancelDialogCommand = new RelayCommand(_ => { window.DialogResult = false; });

            window.Owner = mainWindow;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.DataContext = viewModel;
            window.ShowDialog();

            result = window.DialogResult.Value;
        });

        return result;
    }

    /// <summary>
    /// Opens a color picker that starts at color and returns the chosen color, or null when the
    /// dialog ends without confirmation.
    /// </summary>
    public Color? ShowColorPickerAndGetResult(Color color, PopupButtonType confirmButtonType = PopupButtonType.Ok,
        PopupButtonType declineButtonType = PopupButtonType.Cancel)
    {
        var viewModel = new ColorPickerPopupViewModel();
        // The picker's view model uses the WPF media color type, so the value is converted on the
        // way in and converted back only after confirmation.
        viewModel.Color = color.ToWindowsMediaColor();
        viewModel.ConfirmButtonType = confirmButtonType;
        viewModel.DeclineButtonType = declineButtonType;

        var result = default(Color?);

        _context.Invoke(() =>
        {
            var window = new PopupWindow();

            viewModel.ConfirmDialogCommand = new RelayCommand(_ => { window.DialogResult = true; });
            viewModel.CancelDialogCommand = new RelayCommand(_ => { window.DialogResult = false; });

            window.Owner = _serviceProvider.GetRequiredService<MainWindow>();
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.DataContext = viewModel;
            window.ShowDialog();

            // GetValueOrDefault treats a null DialogResult like a decline, so only a confirmed
            // dialog sets result.
            if (window.DialogResult.GetValueOrDefault())
                result = viewModel.Color.ToSystemDrawingColor();
        });

        return result;
    }

    /// <summary>
    /// Warning and error popups share one internal path and differ only in the popup type set on
    /// the view model.
    /// </summary>
    public void ShowWarningAndWaitForClose(string description, PopupButtonType confirmButtonType = PopupButtonType.Ok)
    {
        ShowWarningOrErrorAndWaitForCloseInternal(Enums.InformationPopupType.Warning, description, confirmButtonType);
    }

    /// <summary>
    /// Passing false for setMainWindowAsAnOwner shows the error centered on the screen without
    /// resolving MainWindow.
    /// </summary>
    public void ShowErrorAndWaitForClose(string description, PopupButtonType confirmButtonType = PopupButtonType.Ok,
        bool setMainWindowAsAnOwner = true)
    {
        ShowWarningOrErrorAndWaitForCloseInternal(Enums.InformationPopupType.Error, description, confirmButtonType,
            setMainWindowAsAnOwner);
    }

    /// <summary>
    /// Opens the wait dialog and returns without waiting for it to close. The caller must close it
    /// later with CloseWaitingAsync, because the wait provider refuses to open a second dialog
    /// while one is shown.
    /// </summary>
    public void ShowWaiting(string text, bool isIndeterminate = true, CancellationTokenSource? cancellationTokenSource = null,
        int progressMaximum = 100, bool setMainWindowAsAnOwner = true)
    {
        _waitDialogProvider.Wait(text, isIndeterminate, cancellationTokenSource, progressMaximum,
            setMainWindowAsAnOwner);
    }

    /// <summary>
    /// Shows the wait dialog, awaits task and closes the dialog in finally. The dialog therefore
    /// closes whether the task completes, faults or is cancelled, and the task's result or
    /// exception reaches the caller.
    /// </summary>
    public async Task<TResult> ShowWaitingAsync<TResult>(Task<TResult> task, string text, bool isIndeterminate = true,
        CancellationTokenSource? cancellationTokenSource = null, int progressMaximum = 100,
        bool setMainWindowAsAnOwner = true)
    {
        _waitDialogProvider.Wait(text, isIndeterminate, cancellationTokenSource, progressMaximum,
            setMainWindowAsAnOwner);

        try
        {
            return await task;
        }
        finally
        {
            await CloseWaitingAsync();
        }
    }

    /// <summary>
    /// Passes the value straight to the wait provider, which rejects reports while the dialog is
    /// indeterminate.
    /// </summary>
    public void ReportWaitingProgress(int value)
    {
        _waitDialogProvider.ReportProgress(value);
    }

    /// <summary>
    /// Takes a long, unlike the int maximum given when the dialog opens, so the total can be raised
    /// past the int range.
    /// </summary>
    public void UpdateWaitingProgressMaximum(long value)
    {
        _waitDialogProvider.UpdateProgressMaximum(value);
    }

    /// <summary>
    /// Closing does nothing when no wait dialog is open.
    /// </summary>
    public async Task CloseWaitingAsync()
    {
        await _waitDialogProvider.CloseAsync();
    }

    /// <summary>
    /// Shared body for warnings and errors: no caption is set, the confirm command only closes the
    /// window, and the placement depends on setMainWindowAsAnOwner.
    /// </summary>
    private void ShowWarningOrErrorAndWaitForCloseInternal(Enums.InformationPopupType informationPopupType,
        string description, PopupButtonType confirmButtonType, bool setMainWindowAsAnOwner = true)
    {
        var viewModel = new InformationPopupViewModel();
        viewModel.Text = description;
        viewModel.InformationPopupType = informationPopupType;
        viewModel.ConfirmButtonType = confirmButtonType;

        _context.Invoke(() =>
        {
            var window = new PopupWindow();

            viewModel.ConfirmDialogCommand = new RelayCommand(_ => window.Close());

            // A window without an owner cannot use CenterOwner, so the else branch centers it on
            // the screen instead.
            if (setMainWindowAsAnOwner)
            {
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                window.Owner = _serviceProvider.GetRequiredService<MainWindow>();
            }
            else
            {
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            window.DataContext = viewModel;
            window.ShowDialog();
        });
    }
}
