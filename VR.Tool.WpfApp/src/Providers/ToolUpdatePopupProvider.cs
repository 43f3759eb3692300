/*
 * Checks for a newer tool version and guides the user through it. When one exists, it shows the
 * release details, downloads the update behind a cancellable progress dialog, asks whether to run
 * it, then starts the update and shuts the application down. A failed check is logged and
 * reported, a cancelled download ends quietly, and other download failures close the dialog and
 * are rethrown. All other popups go through IPopupWindowProvider, and most texts come from the
 * translation provider.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Selvelix.WPF.Utils;
using Selvelix.WPF.Utils.Localization;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Interfaces;
using VR.Tool.WpfApp.PopupWindows;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.Providers;

public class ToolUpdatePopupProvider : IToolUpdatePopupProvider
{
    private readonly IPopupWindowProvider _popupWindowProvider;
    private readonly IServiceProvider _serviceProvider;
    private readonly IToolUpdateService _toolUpdateService;
    private readonly ITranslationProvider _translationProvider;
    private readonly ILogger<ToolUpdatePopupProvider> _logger;

    public ToolUpdatePopupProvider(ILogger<ToolUpdatePopupProvider> logger, IServiceProvider serviceProvider,
        ITranslationProvider translationProvider,
        IToolUpdateService toolUpdateService, IPopupWindowProvider popupWindowProvider)
    {
        _logger = logger;
        _serviceProvider = serviceProvider;
        _translationProvider = translationProvider;
        _toolUpdateService = toolUpdateService;
        _popupWindowProvider = popupWindowProvider;
    }

    /// <summary>
    /// Parameterless entry point that also confirms to the user when the tool is already up to
    /// date.
    /// </summary>
    public async Task ShowUpdatePopupIfNewerVersionIsAvailableAsync()
    {
        await ShowUpdatePopupIfNewerVersionIsAvailableAsync(true);
    }
    
    /// <summary>
    /// With showUpToDateConfirmation false, nothing is shown when no update exists; a failed check
    /// is still reported.
    /// </summary>
    public async Task ShowUpdatePopupIfNewerVersionIsAvailableAsync(bool showUpToDateConfirmation)
    {
        bool isUpdateAvailable;

        try
        {
            isUpdateAvailable = await _toolUpdateService.IsNewerToolVersionAvailableAsync();
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Can't check new tool version");
            _popupWindowProvider.ShowErrorAndWaitForClose("Can't check new tool version.");

            return;
        }
        
        if (!isUpdateAvailable)
        {
            if (showUpToDateConfirmation)
            { 
                _popupWindowProvider.ShowInformationAndWaitForClose("You are up to date.", "Up to Date");
            }

            return;
        }
        
        // NewToolInformation is read only after the service has reported a newer version, which is
        // why it is asserted non-null here.
        bool isDownloadRequested = ShowUpdateConfirmation(_toolUpdateService.NewToolInformation!);

        if (!isDownloadRequested)
            return;

        try
        {
            var tokenSource = new CancellationTokenSource();
            // The progress callback adds each reported step to a running total, so steps of 5, 10
            // and 3 are shown as 5, 15 and 18.
            var progressValue = 0;
            var progress = new Progress<int>(step =>
                _popupWindowProvider.ReportWaitingProgress(progressValue += step));

            // The dialog is opened as determinate so that progress can be reported, and the token
            // source gives it a cancel button.
            _popupWindowProvider.ShowWaiting(_translationProvider.GetTranslation("CheckVrgToolPopup_Downloading"),
                false, tokenSource, setMainWindowAsAnOwner: true);

            // The first callback replaces the dialog's default maximum of 100 with the total the
            // service supplies.
            await _toolUpdateService.UpdateToolAsync(maximum => _popupWindowProvider.UpdateWaitingProgressMaximum(maximum), progress,
                tokenSource.Token);

            await _popupWindowProvider.CloseWaitingAsync();
        }
        catch (OperationCanceledException)
        {
            // Cancelling from the dialog ends the flow without an error popup; closing here and in
            // the next catch keeps the dialog from staying open.
            await _popupWindowProvider.CloseWaitingAsync();
            return;
        }
        catch (Exception)
        {
            await _popupWindowProvider.CloseWaitingAsync();
            throw;
        }

        var isRunUpdateRequested = _popupWindowProvider.ShowDecisionAndGetResult(
            _translationProvider.GetTranslation("CheckVrgToolPopup_RunUpdate"),
            PopupButtonType.Confirm, PopupButtonType.Cancel);

        if (!isRunUpdateRequested)
            return;

        try
        {
            _toolUpdateService.RunUpdate();
            // Shutdown follows RunUpdate, so the app exits once the update has been started; if
            // RunUpdate throws, the app keeps running and shows an error.
            System.Windows.Application.Current.Shutdown();
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "VR tool update failed.");

            _popupWindowProvider.ShowErrorAndWaitForClose(
                _translationProvider.GetTranslation("CheckVrgToolPopup_UpdateFailedTryAgain"));
        }
    }

    /// <summary>
    /// Shows the release-notes confirmation modally over MainWindow and returns the view model's
    /// Confirmed flag after the window closes.
    /// </summary>
    private bool ShowUpdateConfirmation(Core.Dtos.NewToolResponseDto newToolResponse)
    {
        var viewModel = new OnlineUpdateConfirmationWindowViewModel(TranslationManager.Instance.Translate("ToolUpdate_NewVersionAvailable"), newToolResponse.Version, newToolResponse.ReleaseNotes);
        var downloadConfirmationWindow = new OnlineUpdateConfirmationWindow(viewModel);
        downloadConfirmationWindow.Owner = _serviceProvider.GetRequiredService<MainWindow>();
        downloadConfirmationWindow.ShowDialog();

        return viewModel.Confirmed;
    }
}
