/*
 * Represents one firmware build from a fetched list and lets the user install that build on the
 * mixed reality device. Id, Branch, BuildDate and Version are notifying properties filled in after
 * construction. Id must be set before UpdateFirmware runs, because the update guards it and uses
 * it to pick the download. Running the command downloads the build into a new temporary file and
 * validates it. It then passes the file to the device communication service on a background thread
 * while a waiting popup is shown.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Selvelix.WPF.Utils.Localization;
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Services.Firmware;
using VR.Tool.Device.Interfaces;
using Selvelix.Common;
using System.IO;
using VR.Tool.Core.Models;
using Selvelix.WPF.Utils.Commands;

namespace VR.Tool.WpfApp.ViewModels
{
    public sealed class MixedRealityFirmwareInfoViewModel : ViewModelBase
    {
        private readonly IMrFirmwareService _mrFirmwareService;
        private readonly IPopupWindowProvider _popupWindowProvider;
        private readonly ITranslationProvider _translationProvider;
        private readonly IDeviceCommunicationService _deviceCommunicationService;
        private int? _id;
        private string? _branch;
        private string? _buildDate;
        private string? _version;

        public MixedRealityFirmwareInfoViewModel(
            IMrFirmwareService mrFirmwareService,
            IPopupWindowProvider popupWindowProvider,
            ITranslationProvider translationProvider,
            IDeviceCommunicationService deviceCommunicationService)
        {
            _mrFirmwareService = mrFirmwareService;
            _popupWindowProvider = popupWindowProvider;
            _translationProvider = translationProvider;
            _deviceCommunicationService = deviceCommunicationService;
            // The lambda awaits the whole update; the null second argument passes no can-execute
            // delegate.
            UpdateFirmware = new RelayCommand(
                async _ =>
                    await OnUpdateFirmwareAsync(), null);
        }

        public int? Id
        {
            get => _id;
            set => SetProperty(ref _id, value);
        }

        public string? Branch
        {
            get => _branch;
            set => SetProperty(ref _branch, value);
        }

        public string? BuildDate
        {
            get => _buildDate;
            set => SetProperty(ref _buildDate, value);
        }

        public string? Version
        {
            get => _version;
            set => SetProperty(ref _version, value);
        }

        public IRelayCommand UpdateFirmware { get; }

        public async Task OnUpdateFirmwareAsync()
        {
            // A fresh source is made for each run, and its token reaches only the download step.
            var cancellationTokenSource = new CancellationTokenSource();
            var cancellationToken = cancellationTokenSource.Token;
            await UpdateFirmwareAsync(cancellationToken);
        }

        private async Task UpdateFirmwareAsync(CancellationToken cancellationToken)
        {
            // Id.Value below depends on this check passing.
            Guard.IsNotNullInContext(Id);
            // GetTempFileName creates a uniquely named empty file and returns its path, which the
            // download then targets.
            var filePath = Path.GetTempFileName();
            // The progress callback discards every report.
            await _mrFirmwareService.DownloadFirmwareAsync(Id.Value, filePath, _ => { }, cancellationToken);

            // Validation runs before the waiting popup opens and sits outside the try block.
            _mrFirmwareService.ValidateFirmware(filePath);

            _popupWindowProvider.ShowWaiting(_translationProvider.GetTranslation("FirmwareSettings_UpdatingFirmware"), true);
            try
            {
                // Task.Run keeps the device update off the calling thread, so the popup stays
                // responsive while it runs.
                await Task.Run(() => _deviceCommunicationService.UpdateMrFirmware(filePath));
            }
            finally
            {
                // The popup is closed in finally, so it is closed even when the device update
                // throws.
                await _popupWindowProvider.CloseWaitingAsync();
            }
        }
    }
}
