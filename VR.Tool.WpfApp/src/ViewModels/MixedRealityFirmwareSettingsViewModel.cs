/*
 * Backs the mixed reality firmware settings screen, exposing connection state and firmware version
 * from the device and offering update, fetch and restore commands. Update picks its source by
 * application mode. From Full up to ManualDownload it asks the firmware service for a build newer
 * than the lower of the master and slave module versions and downloads it; ManualDownload lets the
 * user pick a local file; any other mode throws. Fetch fills AvailableMrFirmwares with one item
 * per listed build, each able to install itself. Restore is enabled only while the master module
 * reports old firmware, and this is re-evaluated whenever that module info changes.
 */
using Selvelix.WPF.Utils.Commands;
using Selvelix.WPF.Utils.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.Metrics;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System.Windows.Input;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Selvelix.WPF.Utils.Localization;
using VR.Tool.Common.Enums;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Dtos;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Services.Firmware;
using VR.Tool.Core.Settings;
using VR.Tool.Device.Models;
using VR.Tool.WpfApp.Extensions;
using VR.Tool.WpfApp.Services;
using System.IO;
using VR.Tool.Device.Extensions;
using VR.Tool.Core.Models;
using Microsoft.Win32;
using Selvelix.Common.Bindable;
using VR.Tool.Device.Interfaces;

namespace VR.Tool.WpfApp.ViewModels
{
    public class MixedRealityFirmwareSettingsViewModel : ViewModelBase
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IDevice _device;
        private readonly ApplicationSettings _applicationSettings;
        private readonly IMrFirmwareService _mrFirmwareService;
        private readonly IFirmwareWindowsService _firmwareWindowsService;
        private readonly IPopupWindowProvider _popupWindowProvider;
        private readonly ITranslationProvider _translationProvider;
        private ICommand? _updateFirmware;
        private ICommand? _fetchFirmware;
        private IRelayCommand? _restoreFirmware;
        private CancellationTokenSource? _cancellationTokenSource;

        /// <summary>
        /// Cleared and refilled on each fetch; its items are resolved from the service provider.
        /// </summary>
        public ObservableCollection<MixedRealityFirmwareInfoViewModel> AvailableMrFirmwares { get; } = new();

        /// <summary>
        /// Leaves every dependency field and command unset; only AvailableMrFirmwares is created.
        /// </summary>
        public MixedRealityFirmwareSettingsViewModel()
        {
        }

        public MixedRealityFirmwareSettingsViewModel(
            IServiceProvider serviceProvider,
            ILogger<MixedRealityFirmwareSettingsViewModel> logger,
            IDevice device,
            ApplicationSettings applicationSettings,
            IMrFirmwareService mrFirmwareService,
            IFirmwareWindowsService firmwareWindowsService,
            IPopupWindowProvider popupWindowProvider,
            ITranslationProvider translationProvider)
        {
            _serviceProvider = serviceProvider;
            _device = device;
            _applicationSettings = applicationSettings;
            _mrFirmwareService = mrFirmwareService;
            _firmwareWindowsService = firmwareWindowsService;
            _popupWindowProvider = popupWindowProvider;
            _translationProvider = translationProvider;

            UpdateFirmware = new RelayCommand(async p =>
            {
                await OnUpdateFirmwareAsync();
            }, () => true);

            FetchFirmware = new RelayCommand(async p => await OnFetchFirmwareAsync(), () => true);

            // Assigned to the field rather than the property; can-execute is false when master
            // module info is null.
            _restoreFirmware = new RelayCommand(p =>
            {
                // Not awaited: OnRestoreFirmwareAsync returns to the command at its first await.
                OnRestoreFirmwareAsync();
            }, () => _device.MrMasterModuleInfo.Value?.OldFirmwareAvailable ?? false);

            // Every change to master module info calls OnMrMasterModuleInfoChanged, which
            // re-queries the restore command's can-execute.
            _device.MrMasterModuleInfo.RegisterValuesChangedWeakEventHandler(OnMrMasterModuleInfoChanged);
        }

        public bool IsFullMode => _applicationSettings.IsFullMode;

        public IDeviceValue<bool> MrIsConnected => _device.MrIsConnected;
        public IDeviceValue<string> MrFirmwareVersion => _device.MrFirmwareVersion;

        public ICommand? UpdateFirmware
        {
            get => _updateFirmware;
            set => SetProperty(ref _updateFirmware, value);
        }

        public ICommand? FetchFirmware
        {
            get => _fetchFirmware;
            set => SetProperty(ref _fetchFirmware, value);
        }

        public IRelayCommand? RestoreFirmware
        {
            get => _restoreFirmware;
            set => SetProperty(ref _restoreFirmware, value);
        }

        public async Task OnUpdateFirmwareAsync()
        {
            // Replaces any earlier source held in the field; the token is used only by the online
            // download.
            _cancellationTokenSource = new CancellationTokenSource();
            var cancellationToken = _cancellationTokenSource.Token;

            await UpdateFirmwareAsync(cancellationToken);
        }

        public async Task UpdateFirmwareAsync(CancellationToken cancellationToken)
        {
            switch (_applicationSettings.ApplicationMode)
            {
                // A relational pattern on the enum's underlying values: Full and any modes
                // declared between it and ManualDownload match, ManualDownload itself does not.
                case >= ApplicationModeType.Full and < ApplicationModeType.ManualDownload:
                    {
                        // Both module infos must be present, since both are compared below.
                        Selvelix.Common.Guard.IsNotNullInContext(_device.MrMasterModuleInfo.Value);
                        Selvelix.Common.Guard.IsNotNullInContext(_device.MrSlaveModuleInfo.Value);
                        var hardwareId = _device.MrMasterModuleInfo.Value.HardwareId;
                        // If the master compares lower than the slave, the master's version string
                        // is sent; on a tie or a lower slave, the slave's string is sent. The
                        // query thus starts from the oldest module.
                        var lowestVersion = _device.MrMasterModuleInfo.Value.CompareTo(_device.MrSlaveModuleInfo.Value) < 0
                            ? _device.MrMasterModuleInfo.Value.GetVersionString() : _device.MrSlaveModuleInfo.Value.GetVersionString();
                        var firmwareInfo = await _mrFirmwareService.GetNewFirmwareInfoAsync(hardwareId, lowestVersion);
                        // A null Version means the service has no newer build; the user is told so
                        // and nothing is downloaded.
                        if (firmwareInfo.Version is null)
                        {
                            _popupWindowProvider.ShowInformationAndWaitForClose(_translationProvider.GetTranslation("FirmwareSettings_Online_NoNewFirmwareAvailable"), _translationProvider.GetTranslation("FirmwareSettings_Online_NoNewFirmwareAvailable_Title"), PopupButtonType.Ok);
                            return;
                        }

                        // If the user declines, the method returns before any download.
                        if (!_firmwareWindowsService.GetOnlineFirmwareUpdateConfirmation(firmwareInfo))
                            return;

                        var filePath = Path.GetTempFileName();
                        // FirmwareId is assumed present whenever Version was non-null.
                        await _mrFirmwareService.DownloadFirmwareAsync(firmwareInfo.FirmwareId!.Value, filePath, progress => { }, cancellationToken);

                        // Here the waiting popup opens before validation; it is closed in
                        // finally, so a failing validation or update does not leave it open.
                        _popupWindowProvider.ShowWaiting(_translationProvider.GetTranslation("FirmwareSettings_UpdatingFirmware"), true);
                        try
                        {
                            _mrFirmwareService.ValidateFirmware(filePath);
                            // Runs the device update on a background thread so the waiting popup
                            // stays responsive.
                            await Task.Run(() => _device.UpdateMrFirmware(filePath));
                        }
                        finally
                        {
                            await _popupWindowProvider.CloseWaitingAsync();
                        }

                        break;
                    }

                case ApplicationModeType.ManualDownload:
                    {
                        // If the file dialog is cancelled, the method returns before any popup
                        // appears.
                        if (!SelectFirmwareFile(out var filePath))
                            return;

                        // This path has no download, so the cancellation token goes unused here.
                        _popupWindowProvider.ShowWaiting(_translationProvider.GetTranslation("FirmwareSettings_UpdatingFirmware"), true);
                        try
                        {
                            _mrFirmwareService.ValidateFirmware(filePath);
                            await Task.Run(() => _device.UpdateMrFirmware(filePath));
                        }
                        finally
                        {
                            await _popupWindowProvider.CloseWaitingAsync();
                        }

                        break;
                    }

                default:
                    // Reached for modes below Full or above ManualDownload.
                    throw new InvalidOperationException($"Update of firmware is not supported for application mode {_applicationSettings.ApplicationMode}");
            }
        }

        public async Task OnFetchFirmwareAsync()
        {
            // Strict equality: only Full passes, not the other modes the update accepts.
            if (_applicationSettings.ApplicationMode != ApplicationModeType.Full)
            {
                throw new InvalidOperationException("This feature is only available for full mode.");
            }

            var firmwareList = await _mrFirmwareService.GetMrFirmwaresAsync();
            AvailableMrFirmwares.Clear();
            // Builds from all branches are flattened into one list, in the order the branch
            // dictionary enumerates them.
            foreach (var firmware in firmwareList.Branches.Values.SelectMany(c => c))
            {
                // Whether each call yields a new instance depends on the service's registered
                // lifetime; the item is resolved with its own update dependencies.
                var firmwareInfoViewModel = _serviceProvider.GetRequiredService<MixedRealityFirmwareInfoViewModel>();
                firmwareInfoViewModel.Id = firmware.Id;
                firmwareInfoViewModel.Branch = firmware.Branch;
                firmwareInfoViewModel.BuildDate = firmware.BuildDate;
                firmwareInfoViewModel.Version = firmware.Version;
                AvailableMrFirmwares.Add(firmwareInfoViewModel);
            }
        }

        public async void OnRestoreFirmwareAsync()
        {
            // Choosing No ends the restore before any device call.
            var result = _popupWindowProvider.ShowDecisionAndGetResult(_translationProvider.GetTranslation("FirmwareSettings_RestoreFirmwareConfirmation"), PopupButtonType.Ok, PopupButtonType.No);
            if (!result)
                return;

            Selvelix.Common.Guard.IsNotNullInContext(_device.MrMasterModuleInfo.Value);
            // Availability is checked again at run time, and an information popup explains when no
            // old firmware is present.
            if (!_device.MrMasterModuleInfo.Value.OldFirmwareAvailable)
            {
                _popupWindowProvider.ShowInformationAndWaitForClose(_translationProvider.GetTranslation("MixedRealityFirmwareSettings_OldFirmwareNotAvailable"), _translationProvider.GetTranslation("MixedRealityFirmwareSettings_OldFirmwareNotAvailable_Title"), PopupButtonType.Ok);
                return;
            }

            _popupWindowProvider.ShowWaiting(_translationProvider.GetTranslation("FirmwareSettings_RestoringFirmware"), true);
            // The master module's DevInst identifies the target, and it is read when the
            // background task runs.
            await Task.Run(() => _device.RestoreMrFirmware(_device.MrMasterModuleInfo.Value.DevInst));
            await _popupWindowProvider.CloseWaitingAsync();
        }

        private bool SelectFirmwareFile(out string fileName)
        {
            // Set to empty so the out parameter is assigned on the cancel path; callers check the
            // return value first.
            fileName = string.Empty;

            var dialog = new OpenFileDialog();
            // .dfu and .img files are shown first, with an all-files option as a fallback.
            dialog.Filter = "Binary files (*.dfu, *.img)|*.dfu;*.img|All files (*.*)|*.*";

            // ShowDialog returns a nullable bool; both null and false count as cancel.
            if (!dialog.ShowDialog().GetValueOrDefault())
                return false;

            fileName = dialog.FileName;
            return true;
        }

        private void OnMrMasterModuleInfoChanged(object? sender, EventArgs e)
        {
            // RestoreFirmware is set in the same constructor that registers this handler.
            RestoreFirmware!.RaiseCanExecuteChanged();
        }
    }
}
