using System;
using System.Threading.Tasks;
using VR.Tool.Device.Enums;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Models;
using VR.Tool.Device.Models.DeviceCommunicationModels;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;
using VR.Tool.Device.Models.DeviceCommunicationModels.Requests;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;
using VR.Tool.Device.Models.DisplayDetectorModels;

namespace VR.Tool.Device.Interfaces
{
    /// <summary>
    /// Command surface for one connected headset. Many operations come in both synchronous and
    /// Task-based forms.
    /// </summary>
    public interface IDeviceCommunicationService
    {
        event EventHandler<PowerSettingsEventArgs> PowerSettingsChanged;

        string SerialNumber { get; }
        string ProductId { get; }
        string HwId { get; }
        IpdData Ipd { get; }
        bool IsFirmwareRestoreAllowed { get; }
        bool IsTePwmSupported { get; }
        string LcdResolutionDefault { get; }
        string LcdResolutionDefaultTiled { get; }


        int HmdUptimeMinutes { get; }
        int DisplayUptimeMinutes { get; }

        string LeftPanelMode { get; }
        string RightPanelMode { get; }

        double? LeftPanelMaxPulseLength { get; }
        double? RightPanelMaxPulseLength { get; }

        /// <summary>
        /// Does Leap dip (reset) and opens a new connection.
        /// </summary>
        string GetLeapDip();
        void SetIpdValues(uint leftIpd, uint rightIpd);

        /// <summary>
        /// Resolves when the device sends its delayed IPD result, or ends early if the token is
        /// cancelled.
        /// </summary>
        Task<AsyncIpdResultResponse> SetIpdValuesAndGetDelayedResponseAsync(uint leftIpd, uint rightIpd, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Get HMD firmware semantic version.
        /// </summary>
        FirmwareVersion GetFirmwareVersion();

        /// <summary>
        /// Get HMD bootloader semantic version.
        /// </summary>
        FirmwareVersion GetBootloaderVersion();

        /// <summary>
        /// Get statistics about Multi IMU.
        /// </summary>
        MultiImuStatus GetMultiImuStatus();

        /// <summary>
        /// Gets data from device detector
        /// </summary>
        DisplayDetectorData GetDisplayDetectorData();

        void ResetHeadset();
        Task ResetHeadsetAsync();

        void ResetImu();

        Task SetScreensaverValuesAndRaisePowerSettingsChangedAsync(PowerSettings powerSettings);

        Task<PowerSettings> GetScreensaverValuesAsync();

        /// <summary>
        /// sequenceNumber and sequenceLength place this chunk within the full firmware image.
        /// </summary>
        void SendFirmwareChunk(int sequenceNumber, int sequenceLength, byte[] chunkData);

        Task SendFirmwareChunkAsync(int sequenceNumber, int sequenceLength, byte[] chunkData);

        void RestoreFirmware();

        Task RestoreFirmwareAsync();

        /// <summary>
        /// Get <see cref="FirmwareLockStatus"/>.
        /// </summary>
        FirmwareLockStatus GetFirmwareLockStatus();

        /// <summary>
        /// Get <see cref="FirmwareLockStatus"/>.
        /// </summary>
        Task<FirmwareLockStatus> GetFirmwareLockStatusAsync();

        /// <summary>
        /// Lock firmware version <see cref="Version"/>.
        /// </summary>
        void LockFirmware();

        /// <summary>
        /// Lock firmware version <see cref="Version"/>.
        /// </summary>
        Task LockFirmwareAsync();

        /// <summary>
        /// Restores the device to its factory state.
        /// </summary>
        Task FactoryResetAsync();

        void Authenticate();

        IdentResponse GetIdentResponse();

        /// <summary>
        /// Get <see cref="IpdResponse"/>.
        /// </summary>
        Task<IpdResponse> GetIpdResponseAsync();

        /// <summary>
        /// Get <see cref="IdentResponse"/>.
        /// </summary>
        Task<IdentResponse> GetIdentResponseAsync();

        /// <summary>
        /// Get <see cref="VersionInfoResponse"/>.
        /// </summary>
        Task<VersionInfoResponse> GetVersionInfoResponseAsync();

        /// <summary>
        /// Set <see cref="SerialNumber"/>.
        /// </summary>
        void SetSerialNumber(uint value);

        /// <summary>
        /// Set <see cref="SerialNumber"/>.
        /// </summary>
        Task SetSerialNumberAsync(uint value);

        /// <summary>
        /// Set <see cref="ProductId"/>.
        /// </summary>
        Task SetProductIdAsync(string productId);

        /// <summary>
        /// Get <see cref="IrBrightness"/>.
        /// </summary>
        IrBrightness GetIrBrightness();

        /// <summary>
        /// Reset screensaver.
        /// </summary>
        Task ResetScreensaverAsync();

        /// <summary>
        /// Force <see cref="ScreensaverStateType"/>.
        /// </summary>
        Task ForceScreensaverStateAsync(ScreensaverStateType screensaverStateType);

        /// <summary>
        /// Force scanning of all displayports.
        /// </summary>
        Task ScanDisplayPortAsync();

        /// <summary>
        /// Dump sections come back base64 encoded. Run Verify before Decode, because Decode
        /// replaces the raw data.
        /// </summary>
        Task<DumpNvmResponse> GetNvmDumpResponseAsync();

        /// <summary>
        /// Get <see cref="CpuStatsResponse"/>.
        /// </summary>
        Task<CpuStatsResponse> GetCpuStatsResponseAsync();

        /// <summary>
        /// Send bringup command.
        /// </summary>
        Task SendBringupCommandAsync();

        /// <summary>
        /// Get <see cref="EdidResponse"/>.
        /// </summary>
        Task<EdidResponse> GetEdidResponseAsync();

        /// <summary>
        /// Send AnxResetChip command.
        /// </summary>
        Task AnxResetChipAsync();

        /// <summary>
        /// Send AnxResetVideo command.
        /// </summary>
        Task AnxResetVideoAsync();

        /// <summary>
        /// Update <see cref="LcdBrightnessSettingsRequest"/>.
        /// </summary>
        Task UpdateLeftLcdBrightnessSettingsAsync(LcdBrightnessSettingsRequest request);

        /// <summary>
        /// Update <see cref="LcdBrightnessSettingsRequest"/>.
        /// </summary>
        Task UpdateRightLcdBrightnessSettingsAsync(LcdBrightnessSettingsRequest request);

        /// <summary>
        /// Get <see cref="LcdBrightnessResponse"/>.
        /// </summary>
        Task<LcdBrightnessResponse> GetLcdBrightnessResponseAsync();

        /// <summary>
        /// Get <see cref="LcdResolutionResponse"/>.
        /// </summary>
        Task<LcdResolutionResponse> GetLcdResolutionResponseAsync();

        /// <summary>
        /// Get <see cref="LedBrightnessResponse"/>.
        /// </summary>
        Task<LedBrightnessResponse> GetLedBrightnessResponseAsync();

        /// <summary>
        /// Get <see cref="LedLogoResponse"/>.
        /// </summary>
        Task<LedLogoResponse> GetLedLogoColorAsync();

        /// <summary>
        /// Get <see cref="ScreensaverResponse"/>.
        /// </summary>
        Task<ScreensaverResponse> GetScreensaverResponseAsync();

        /// <summary>
        /// Get <see cref="LedPatternResponse"/>.
        /// </summary>
        Task<LedPatternResponse> GetLedPatternResponseAsync();

        /// <summary>
        /// The result is already mapped to the model types of this library.
        /// </summary>
        Task<SensorTestResponseModel> TestSensorAsync();

        Task<DebugResponse> GetDebugResponseAsync();

        Task UpdateDebugSettingsAsync(DebugRequest request);

        Task<TempResponseModel> TestTemperatureAsync();

        string GetMrFirmwareVersion();

        bool IsMrConnected();
        bool IsMr3();

        MrModuleVersionInfo GetMrMasterModuleVersionInfo();

        /// <summary>
        /// Returns detailed info about master camera module (if not connected, return null)
        /// </summary>
        /// <returns></returns>
        MrModuleInfo GetMrMasterModuleInfo();

        /// <summary>
        /// Returns detailed info about slave camera module (if not connected, return null)
        /// </summary>
        /// <returns></returns>
        MrModuleInfo GetMrSlaveModuleInfo();

        void UpdateMrFirmware(string filePath);

        void RestoreMrFirmware(int devInst);

        /// <summary>
        /// Measures camera streaming quality, such as lost packets.
        /// </summary>
        MrStreamingConnectionInfoModel TestStreamingConnection();

        TempResponse GetTemperatureEvents();

        StatsResponse GetStatistics();

        Task<UsbResponse> GetUsbResponseAsync();

        Task SetUsbDevicesAsync(UsbRequest request);

        DeviceTemperatureLog GetLoggedTemperatureData();

        DeviceTemperature GetCurrentTemperatureData();
        void ClearTemperatureLog();
    }
}
