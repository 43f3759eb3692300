/*
 * Runs firmware update, restore and release-list fetching for the connected device from a settings
 * view. Each command can run only while the device is open. The device's opened-state event
 * re-checks the update and restore commands and cancels a running update when the device closes.
 * Updates take one of two paths by application mode: standalone loads a local file the user picks,
 * while online asks the firmware service for a newer release and downloads it to a temp file. Both
 * paths then load, parse and check hardware compatibility before upgrading inside
 * WaitForReconnectAsync. _cancellationTokenSource is created for each update and cleared
 * afterwards, so the disconnect handler only reaches the update in progress.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using Selvelix.Common;
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Dtos;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Mappings;
using VR.Tool.Core.Models;
using VR.Tool.Core.Settings;
using VR.Tool.Device;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Exceptions;
using VR.Tool.Device.Models;
using VR.Tool.WpfApp.Providers;
using VR.Tool.WpfApp.Services;

namespace VR.Tool.WpfApp.ViewModels;

public class FirmwareSettingsViewModel : ViewModelBase
{
    private readonly IDevice _device;
    private readonly IPopupWindowProvider _popupWindowProvider;
    private readonly IWaitForReconnectDialogProvider _waitForReconnectDialogProvider;
    private readonly IFirmwareService _firmwareService;
    private readonly IFirmwareWindowsService _firmwareWindowsService;
    private readonly ApplicationSettings _applicationSettings;
    private readonly ITranslationProvider _translationProvider;
    private readonly ILogger<FirmwareSettingsViewModel> _logger;
    private readonly RelayCommand _updateFirmwareCommand;
    private readonly RelayCommand _restoreFirmwareCommand;
    private readonly RelayCommand _fetchFirmwareCommand;
    private readonly RelayCommand _updateToSpecificVersionCommand;
    /// <summary>
    /// Filled by FetchFirmwareAsync with the entries of every release branch. Its items are what
    /// UpdateToSpecificVersionCommand expects as its parameter.
    /// </summary>
    public ObservableCollection<NewFirmwareResponseDto> AllAvailableFirmware { get; } = new();

    /// <summary>
    /// Set only while FirmwareUpdateAsync or the private UpdateToSpecificVersionAsync runs, and
    /// null otherwise. Device_OpenedStateChanged cancels through it. The online path also hands it
    /// to the waiting popup.
    /// </summary>
    private CancellationTokenSource? _cancellationTokenSource;

    /// <summary>
    /// Leaves every dependency and both device values null. Any member that touches them fails on
    /// an instance built this way, so only members that avoid them can be used.
    /// </summary>
    [SuppressMessage(category: "Reliability", checkId: "CA2214:Do not call overridable methods in constructors", Justification = "Designer-only constructor")]
    public FirmwareSettingsViewModel()
    {
        _logger = null!;
        _device = null!;
        _popupWindowProvider = null!;
        _waitForReconnectDialogProvider = null!;
        _firmwareService = null!;
        _firmwareWindowsService = null!;
        _applicationSettings = null!;
        _translationProvider = null!;
        _updateFirmwareCommand = null!;
        _restoreFirmwareCommand = null!;
        _fetchFirmwareCommand = null!;
        _updateToSpecificVersionCommand = null!;

        FirmwareVersion = null!;
        SerialNumber = null!;
    }
    public FirmwareSettingsViewModel(IDevice device, IPopupWindowProvider popupWindowProvider, IWaitForReconnectDialogProvider waitForReconnectDialogProvider, IFirmwareService firmwareService, IFirmwareWindowsService firmwareWindowsService, ApplicationSettings applicationSettings, ITranslationProvider translationProvider, ILogger<FirmwareSettingsViewModel> logger)
    {
        _device = device;
        _popupWindowProvider = popupWindowProvider;
        _waitForReconnectDialogProvider = waitForReconnectDialogProvider;
        _firmwareService = firmwareService;
        _firmwareWindowsService = firmwareWindowsService;
        _applicationSettings = applicationSettings;
        _translationProvider = translationProvider;
        _logger = logger;
        _updateFirmwareCommand = new RelayCommand(async _ => await FirmwareUpdateAsync(), () => _device.IsOpened);
        // Restore also needs IsFirmwareRestoreAllowed.Value to be exactly true, so a null value
        // disables the command just like false does.
        _restoreFirmwareCommand = new RelayCommand(async _ => await RestoreFirmwareAsync(), () => _device.IsOpened && _device.IsFirmwareRestoreAllowed.Value == true);
        _fetchFirmwareCommand = new RelayCommand(async _ => await FetchFirmwareAsync(), () => _device.IsOpened);
        _updateToSpecificVersionCommand = new RelayCommand(async p => await UpdateToSpecificVersionAsync(p), () => _device.IsOpened);
        // These hold the device's own IDeviceValue instances rather than copies of their current
        // values.
        FirmwareVersion = device.FirmwareVersion;
        SerialNumber = device.SerialNumber;
        // Lets command availability and cancellation follow the device being opened or closed.
        device.OpenedStateChanged += Device_OpenedStateChanged;
    }

    /// <summary>
    /// This is the same mode test FirmwareUpdateAsync uses to choose between the standalone and
    /// online paths.
    /// </summary>
    public bool IsStandalone => _applicationSettings.ApplicationMode == ApplicationModeType.Standalone;

    public IDeviceValue<FirmwareVersion?> FirmwareVersion { get; }

    public IDeviceValue<string?> SerialNumber { get; }

    public ICommand UpdateFirmwareCommand => _updateFirmwareCommand;

    public ICommand RestoreFirmwareCommand => _restoreFirmwareCommand;

    public ICommand FetchFirmwareCommand => _fetchFirmwareCommand;

    public ICommand UpdateToSpecificVersionCommand => _updateToSpecificVersionCommand;

    public async Task UpdateToSpecificVersionAsync(object? param)
    {
        // Any parameter that is not a NewFirmwareResponseDto becomes null here. The guard sits
        // outside the private overload's try block, so whatever it does on null is not turned into
        // a popup.
        var versionDto = param as NewFirmwareResponseDto;
        Guard.IsNotNullInContext(versionDto);
        var ndwVersionInfo = versionDto.ToNewFirmwareInfo();

        await UpdateToSpecificVersionAsync(ndwVersionInfo);
    }

    public async Task FirmwareUpdateAsync()
    {
        // This form is used by UpdateFirmwareCommand, so a user-started check reports when no
        // newer firmware exists.
        await FirmwareUpdateAsync(showNoNewFirmwareAvailableConfirmation: true);
    }

    public async Task FirmwareUpdateAsync(bool showNoNewFirmwareAvailableConfirmation)
    {
        // A new source is made for each run, replacing the field so Device_OpenedStateChanged
        // cancels this run's token.
        _cancellationTokenSource = new CancellationTokenSource();
        CancellationToken cancellationToken = _cancellationTokenSource.Token;

        // Both values are read before the try, but the guards run inside it, so whatever they
        // throw reaches the generic failure popup.
        var currentFirmwareVersion = _device.FirmwareVersion.Value;
        var hardwareId = _device.HardwareId.Value;
        try
        {
            cancellationToken.ThrowIfCancellationRequested();
            Guard.IsNotNullInContext(currentFirmwareVersion);
            Guard.IsNotNullInContext(hardwareId);
            // Standalone mode never contacts the firmware server and asks the user for a local
            // file instead.
            if (_applicationSettings.ApplicationMode == ApplicationModeType.Standalone)
            {
                await StandaloneFirmwareUpdateAsync(currentFirmwareVersion, hardwareId, cancellationToken);
            }
            else
            {
                await OnlineFirmwareUpdateAsync(currentFirmwareVersion, hardwareId, cancellationToken, showNoNewFirmwareAvailableConfirmation);
            }
        }
        catch (OperationCanceledException ex)
        {
            // Raised, for example, after Device_OpenedStateChanged cancels the source when the
            // device closes. This handler is listed first so cancellation is not reported as a
            // generic failure.
            _logger.LogError(ex, "Firmware update was canceled");
            _popupWindowProvider.ShowErrorAndWaitForClose(_translationProvider.GetTranslation("FirmwareSettings_FirmwareUpdateCancelled"), PopupButtonType.Ok, true);
        }
        catch (HttpRequestException ex)
        {
            // Network failures from the firmware service get their own download message. This
            // handler must stay above the catch for Exception, which would otherwise take them.
            _logger.LogError(ex, "Failed to download firmware.");
            _popupWindowProvider.ShowErrorAndWaitForClose(_translationProvider.GetTranslation("FirmwareSettings_FirmwareDownloadFailed"), PopupButtonType.Ok, true);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to update firmware.");
            _popupWindowProvider.ShowErrorAndWaitForClose(_translationProvider.GetTranslation("FirmwareSettings_FirmwareUpdateFailed"), PopupButtonType.Ok, true);
        }

        // Clearing the field keeps a later disconnect from cancelling a run that has already
        // ended.
        _cancellationTokenSource = null;
    }

    /// <summary>
    /// Like FirmwareUpdateAsync, cancellation, download and guard failures are logged and shown
    /// as a popup here, and the cancellation source is reset afterwards.
    /// </summary>
    private async Task UpdateToSpecificVersionAsync(NewFirmwareInfo newFirmwareInfo)
    {
        // Unlike FirmwareUpdateAsync, this ignores the application mode and skips the
        // newer-version lookup. It goes straight to the online download of the release the caller
        // chose.
        _cancellationTokenSource = new CancellationTokenSource();
        CancellationToken cancellationToken = _cancellationTokenSource.Token;

        var currentFirmwareVersion = _device.FirmwareVersion.Value;
        var hardwareId = _device.HardwareId.Value;
        try
        {
            Guard.IsNotNullInContext(currentFirmwareVersion);
            Guard.IsNotNullInContext(hardwareId);
            await OnlineFirmwareUpdateAsync(newFirmwareInfo, currentFirmwareVersion, hardwareId, cancellationToken);
        }
        catch (OperationCanceledException ex)
        {
            _logger.LogError(ex, "Firmware update was canceled");
            _popupWindowProvider.ShowErrorAndWaitForClose(_translationProvider.GetTranslation("FirmwareSettings_FirmwareUpdateCancelled"), PopupButtonType.Ok, true);
        }
        catch (HttpRequestException ex)
        {
            _logger.LogError(ex, "Failed to download firmware.");
            _popupWindowProvider.ShowErrorAndWaitForClose(_translationProvider.GetTranslation("FirmwareSettings_FirmwareDownloadFailed"), PopupButtonType.Ok, true);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to update firmware.");
            _popupWindowProvider.ShowErrorAndWaitForClose(_translationProvider.GetTranslation("FirmwareSettings_FirmwareUpdateFailed"), PopupButtonType.Ok, true);
        }

        _cancellationTokenSource = null;
    }

    /// <summary>
    /// Asks the firmware service for a release newer than currentFirmwareVersion for this
    /// hardwareId. A null Version in the reply means nothing newer exists, and the method then ends
    /// without downloading.
    /// </summary>
    private async Task OnlineFirmwareUpdateAsync(FirmwareVersion currentFirmwareVersion, string hardwareId, CancellationToken cancellationToken, bool showNoNewFirmwareAvailableConfirmation)
    {
        var newFirmwareInfo = await _firmwareService.GetNewFirmwareInfoAsync(currentFirmwareVersion, hardwareId);
        if (newFirmwareInfo.Version is null)
        {
            // When the flag is false, the no-update case ends silently.
            if (showNoNewFirmwareAvailableConfirmation)
            {
                _popupWindowProvider.ShowInformationAndWaitForClose(_translationProvider.GetTranslation("FirmwareSettings_Online_NoNewFirmwareAvailable"), _translationProvider.GetTranslation("FirmwareSettings_Online_NoNewFirmwareAvailable_Title"), PopupButtonType.Ok);
            }

            return;
        }

        await OnlineFirmwareUpdateAsync(newFirmwareInfo, currentFirmwareVersion, hardwareId, cancellationToken);
    }
    private async Task OnlineFirmwareUpdateAsync(NewFirmwareInfo newFirmwareInfo, FirmwareVersion currentFirmwareVersion, string hardwareId, CancellationToken cancellationToken)
    {
        // Path.GetTempFileName creates an empty file at once. The finally block therefore deletes
        // it even when the user declines or a step returns early.
        var fileName = Path.GetTempFileName();
        try
        {
            // There are two confirmations in a row: first about this release, then the headset
            // restart warning. Both come before the download, so declining costs no network
            // traffic.
            bool getOnlineFirmwareUpdateConfirmation = _firmwareWindowsService.GetOnlineFirmwareUpdateConfirmation(newFirmwareInfo);
            if (!getOnlineFirmwareUpdateConfirmation)
            {
                return;
            }

            bool showDecisionAndGetResult = _popupWindowProvider.ShowDecisionAndGetResult(
                TranslationManager.Instance.Translate("ResettingDevice_ConfirmationDialog"),
                PopupButtonType.Ok,
                PopupButtonType.Cancel,
                TranslationManager.Instance.Translate("ResettingDevice_HeadsetRestart"));
            if (!showDecisionAndGetResult)
            {
                return;
            }

            cancellationToken.ThrowIfCancellationRequested();
            // The download progress callback discards its value. The firmware is written to the
            // temp file and then read back below.
            await _firmwareService.DownloadFirmwareAsync(newFirmwareInfo, currentFirmwareVersion, hardwareId, fileName, (_) => { }, cancellationToken);
            byte[] firmwareData;
            try
            {
                // Read and parse failures show their own popup and return instead of throwing.
                // This keeps the caller's catch blocks from showing a second error.
                firmwareData = await _firmwareService.LoadFirmwareFromFileAsync(fileName, cancellationToken);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Firmware file {fileName} cannot be read.");
                _popupWindowProvider.ShowErrorAndWaitForClose(_translationProvider.GetTranslation("FirmwareSettings_OnlineFirmwareCannotBeRead"), PopupButtonType.Ok, true);
                return;
            }

            VR.Tool.Device.Models.Device.Firmware firmware;
            try
            {
                // The specific format and corruption exceptions are caught before the general one,
                // so each gets its own message.
                firmware = _firmwareService.ParseFirmware(firmwareData);
            }
            catch (FirmwareFormatException ex)
            {
                _logger.LogError(ex, $"Firmware file {fileName} is not valid firmware image.");
                _popupWindowProvider.ShowErrorAndWaitForClose(_translationProvider.GetTranslation("FirmwareSettings_OnlineFirmwareInvalidImage"), PopupButtonType.Ok, true);
                return;
            }
            catch (CorruptedFirmwareFileException ex)
            {
                _logger.LogError(ex, $"File {fileName} is corrupted image file.");
                _popupWindowProvider.ShowErrorAndWaitForClose(_translationProvider.GetTranslation("FirmwareSettings_OnlineFirmwareCorrupted"), PopupButtonType.Ok, true);
                return;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Error parsing firmware file {fileName}.");
                _popupWindowProvider.ShowErrorAndWaitForClose(_translationProvider.GetTranslation("FirmwareSettings_OnlineFirmwareCannotBeRead"), PopupButtonType.Ok, true);
                return;
            }

            // CheckSupportedHwTypes shows its own error popup before returning false.
            if (!CheckSupportedHwTypes(firmware, hardwareId))
            {
                return;
            }

            // The waiting popup gets the shared cancellation source, and the upgrade's
            // Progress<int> reports feed it through ReportWaitingProgress. The popup is closed
            // inside the delegate once UpgradeFirmwareAsync finishes.
            _popupWindowProvider.ShowWaiting(_translationProvider.GetTranslation("FirmwareSettings_UpdatingFirmware"), false, _cancellationTokenSource, 100, true);
            await _waitForReconnectDialogProvider.WaitForReconnectAsync(async delegate
            {
                await _firmwareService.UpgradeFirmwareAsync(firmware, new Progress<int>(_popupWindowProvider.ReportWaitingProgress), cancellationToken);
                await _popupWindowProvider.CloseWaitingAsync();
            });
        }
        finally
        {
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }
    }

    /// <summary>
    /// Works on a user-picked file and has no download step. Cancellation is checked between each
    /// stage. Error messages pass fileName as a translation argument so the user sees which file
    /// failed.
    /// </summary>
    private async Task StandaloneFirmwareUpdateAsync(FirmwareVersion currentFirmwareVersion, string hardwareId, CancellationToken cancellationToken)
    {
        // Closing the file dialog without choosing a file ends the update silently, with no popup.
        if (!SelectFirmwareFile(out var fileName))
        {
            return;
        }

        cancellationToken.ThrowIfCancellationRequested();
        byte[] firmwareData;
        try
        {
            firmwareData = await _firmwareService.LoadFirmwareFromFileAsync(fileName, cancellationToken);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, $"Firmware file {fileName} cannot be read.");
            _popupWindowProvider.ShowErrorAndWaitForClose(_translationProvider.GetTranslation("FirmwareSettings_StandaloneFirmwareCannotBeRead", fileName), PopupButtonType.Ok, true);
            return;
        }

        cancellationToken.ThrowIfCancellationRequested();
        VR.Tool.Device.Models.Device.Firmware firmware;
        try
        {
            firmware = _firmwareService.ParseFirmware(firmwareData);
        }
        catch (FirmwareFormatException ex)
        {
            _logger.LogError(ex, $"File {fileName} is not valid firmware image.");
            _popupWindowProvider.ShowErrorAndWaitForClose(_translationProvider.GetTranslation("FirmwareSettings_StandaloneFirmwareInvalidImage", fileName), PopupButtonType.Ok, true);
            return;
        }
        catch (CorruptedFirmwareFileException ex)
        {
            _logger.LogError(ex, $"File {fileName} is corrupted image file.");
            _popupWindowProvider.ShowErrorAndWaitForClose(_translationProvider.GetTranslation("FirmwareSettings_StandaloneFirmwareCorrupted", fileName), PopupButtonType.Ok, true);
            return;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, $"Error parsing firmware file {fileName}.");
            _popupWindowProvider.ShowErrorAndWaitForClose(_translationProvider.GetTranslation("FirmwareSettings_StandaloneFirmwareCannotBeRead", fileName), PopupButtonType.Ok, true);
            return;
        }

        cancellationToken.ThrowIfCancellationRequested();
        if (!CheckSupportedHwTypes(firmware, hardwareId))
        {
            return;
        }

        cancellationToken.ThrowIfCancellationRequested();
        // Confirmation is asked only after parsing and the hardware check. By then the file's own
        // version is known for comparison with the current one, and the user is never asked about
        // firmware that does not fit.
        var getStandaloneFirmwareUpdateConfirmation = _firmwareWindowsService.GetStandaloneFirmwareUpdateConfirmation(firmware.Version, currentFirmwareVersion);
        if (!getStandaloneFirmwareUpdateConfirmation)
        {
            return;
        }

        await _waitForReconnectDialogProvider.WaitForReconnectAsync(async delegate
        {
            // Progress reports are discarded on this path.
            await _firmwareService.UpgradeFirmwareAsync(firmware, new Progress<int>((_)=>{} ), cancellationToken);
            await _popupWindowProvider.CloseWaitingAsync();
        });
    }

    /// <summary>
    /// Needs two confirmations before restoring. The restore takes no cancellation token, so
    /// closing the device does not cancel it. Any exception becomes a single restore-failed popup.
    /// </summary>
    private async Task RestoreFirmwareAsync()
    {
        var result = _popupWindowProvider.ShowDecisionAndGetResult(_translationProvider.GetTranslation("FirmwareSettings_RestoreFirmwareConfirmation"), PopupButtonType.Ok, PopupButtonType.Cancel);
        if (!result)
        {
            return;
        }

        bool showDecisionAndGetResult = _popupWindowProvider.ShowDecisionAndGetResult(
            TranslationManager.Instance.Translate("ResettingDevice_ConfirmationDialog"),
            PopupButtonType.Ok,
            PopupButtonType.Cancel,
            TranslationManager.Instance.Translate("ResettingDevice_HeadsetRestart"));
        if (!showDecisionAndGetResult)
        {
            return;
        }

        try
        {
            // The restore runs inside WaitForReconnectAsync, like the upgrades.
            await _waitForReconnectDialogProvider.WaitForReconnectAsync(() => _firmwareService.RestoreFirmwareAsync());
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to restore previous firmware.");
            _popupWindowProvider.ShowErrorAndWaitForClose(_translationProvider.GetTranslation("FirmwareSettings_RestoreFirmwareFailed"), PopupButtonType.Ok, true);
        }
    }

    private async Task FetchFirmwareAsync()
    {
        AllMrFirmwaresResponse allFirmware;
        try
        {
            // The list is cleared only after this call succeeds, so a failed fetch keeps the
            // entries already shown.
            allFirmware = await _firmwareService.GetReleasedFirmwareAsync();
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to fetch released firmware.");
            _popupWindowProvider.ShowErrorAndWaitForClose(_translationProvider.GetTranslation("FirmwareSettings_FirmwareDownloadFailed"), PopupButtonType.Ok, true);
            return;
        }
        AllAvailableFirmware.Clear();
        // Branch keys are dropped and every version from every branch goes into one flat list,
        // branch by branch. For example, branches with 2 and 3 entries give 5 items.
        foreach (var branch in allFirmware.Branches)
        {
            foreach (var versionInfo in branch.Value)
            {
                AllAvailableFirmware.Add(versionInfo);
            }
        }
    }
    /// <summary>
    /// Returns false with an empty name when the dialog is not confirmed. ShowDialog returns bool?,
    /// so both null and false count as cancel. The filter offers .dfu and .bin files, with an
    /// all-files fallback.
    /// </summary>
    private bool SelectFirmwareFile(out string fileName)
    {
        fileName = string.Empty;
        var openFileDialog = new OpenFileDialog
        {
            Filter = "Binary files (*.dfu, *.bin)|*.dfu;*.bin|All files (*.*)|*.*"
        };

        if (openFileDialog.ShowDialog() != true)
        {
            return false;
        }

        fileName = openFileDialog.FileName;
        return true;
    }

    private void Device_OpenedStateChanged(object? sender, EventArgs e)
    {
        // Re-evaluates CanExecute, since both commands' predicates read _device.IsOpened.
        _updateFirmwareCommand.RaiseCanExecuteChanged();
        _restoreFirmwareCommand.RaiseCanExecuteChanged();
        if (!_device.IsOpened)
        {
            // The null-conditional makes this do nothing when no update is running.
            _cancellationTokenSource?.Cancel();
        }
    }

    private bool CheckSupportedHwTypes(VR.Tool.Device.Models.Device.Firmware firmware, string hardwareId)
    {
        // A null SupportedHwTypes list means the firmware places no limit on hardware. Otherwise
        // hardwareId must be one of the listed entries.
        if (firmware.SupportedHwTypes is null || firmware.SupportedHwTypes.Contains(hardwareId))
        {
            return true;
        }
        // For example, supported types A and B with hardwareId C give "A, B". That text is logged
        // and shown, and the method returns false.
        var supportedHwTypes = string.Join(", ", firmware.SupportedHwTypes);
        _logger.LogError($"Firmware version {firmware.Version.Version} is not supported by this device with hw type {hardwareId}. Supported hw types are: {supportedHwTypes}");
        _popupWindowProvider.ShowErrorAndWaitForClose(_translationProvider.GetTranslation("FirmwareSettings_FirmwareNotSupported", supportedHwTypes, hardwareId), PopupButtonType.Ok, true);
        return false;
    }
}
