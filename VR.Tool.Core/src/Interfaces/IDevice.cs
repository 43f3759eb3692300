/*
 * Describes one headset as seen by the tool. Events report open state, IPD, debug messages, IMU
 * and power setting changes. Read-only state is exposed as IDeviceValue properties and writable
 * settings as IDeviceParameter properties; each raises ValueChanged and can be re-read with
 * UpdateValue, and IDeviceValueFactory and IDeviceParameterFactory have a create method for each
 * of them. The remaining members are commands and queries, mostly async, for firmware lock and
 * reset, screensaver and power settings, LCD and LED, ANX chip, USB peripherals, temperature and
 * IPD.
 */
using System.Drawing;
using VR.Tool.Core.Enums;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Models;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;
using VR.Tool.Device.Models.DeviceCommunicationModels.Requests;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;
using VR.Tool.Device.Models.DisplayDetectorModels;
using DeviceTemperature = VR.Tool.Device.Models.DeviceTemperature;
using Firmware = VR.Tool.Device.Models.Device.Firmware;
using FirmwareLockStatus = VR.Tool.Device.Enums.FirmwareLockStatus;
using ScreensaverStateType = VR.Tool.Device.Enums.ScreensaverStateType;
using PowerSettings = VR.Tool.Device.Models.DeviceCommunicationModels.PowerSettings;

namespace VR.Tool.Core.Interfaces;

public interface IDevice
{
    event EventHandler<DeviceStateEventArgs> OpenedStateChanged;
    event EventHandler OpenDeviceFailed;
    event EventHandler<IpdChangedEventArgs> IpdChanged;
    event EventHandler<DebugMessageReceivedEventArgs> DebugMessageReceived;
    event EventHandler AvailableMrCamerasChanged;
    event EventHandler<ImuDataEventArgs> ImuChanged;
    event EventHandler<PowerSettingsEventArgs> PowerSettingsChanged;

    bool IsOpened { get; }
    bool IsDorranix { get; }
    IDeviceValue<string> SerialNumber { get; }
    IDeviceValue<DeviceType> DeviceType { get; }
    IDeviceValue<string> HardwareId { get; }
    IDeviceValue<IpdData> Ipd { get; }
    IDeviceValue<FirmwareVersion> FirmwareVersion { get; }
    IDeviceValue<FirmwareVersion> BootloaderVersion { get; }
    IDeviceValue<MultiImuStatus> MultiImuStatus { get; }
    IDeviceValue<bool> IsFirmwareRestoreAllowed { get; }

    /// <summary>
    /// Whether TE PWM is supported is a read-only value, while whether it is allowed is a settable
    /// parameter.
    /// </summary>
    IDeviceValue<bool> IsTePwmSupported { get; }
    IDeviceParameter<bool> IsTePwmAllowed { get; }

    IDeviceValue<string> LeftPanelMode { get; }
    IDeviceValue<string> RightPanelMode { get; }

    IDeviceParameter<bool> IsSoundEnabled { get; }

    IDeviceParameter<bool> IsImuEnabled { get; }

    IDeviceParameter<bool> BiasCompensation { get; }

    IDeviceParameter<double> ImuDeadzone { get; }

    IDeviceParameter<int> LcdBrightness { get; }

    IDeviceParameter<bool> IsScreensaverEnabled { get; }

    /// <summary>
    /// The resolution parameter also lists its SupportedValues; the normal and tiled defaults are
    /// read-only values.
    /// </summary>
    IDeviceParameterWithSupportedValues<string> LcdResolution { get; }
    IDeviceValue<string> LcdResolutionDefault { get; }
    IDeviceValue<string> LcdResolutionDefaultTiled { get; }

    IDeviceParameter<bool> IsLedLogoEnabled { get; }

    IDeviceParameter<Color> LedLogoColor { get; }

    IDeviceValue<int> HmdUptimeMinutes { get; }
    IDeviceValue<int> DisplayUptimeMinutes { get; }

    IDeviceParameter<bool> IsAnxPowerOn { get; }

    IDeviceParameter<bool> IsAnxHpdOn { get; }

    IDeviceValue<bool> MrIsConnected { get; }

    IDeviceValue<string> MrFirmwareVersion { get; }

    IDeviceValue<MrModuleVersionInfo> MrMasterModuleVersionInfo { get; }

    IDeviceValue<MrModuleInfo> MrMasterModuleInfo { get; }

    IDeviceValue<MrModuleInfo> MrSlaveModuleInfo { get; }

    IDeviceValue<bool> IsMr3 { get; }

    /// <summary>
    /// The pulse lengths are nullable doubles, so either panel can report no value.
    /// </summary>
    IDeviceValue<double?> LeftPanelMaxPulseLength { get; }

    IDeviceValue<double?> RightPanelMaxPulseLength { get; }

    /// <summary>
    /// IR brightness is exposed three ways: a combined settable pair, separate left and right uint
    /// parameters that IDeviceParameterFactory creates together in one tuple, and a read-only
    /// IrBrightness value.
    /// </summary>
    IDeviceParameter<IrBrightness> IrBrightnessLeftRight { get; }

    IDeviceParameter<uint> IrBrightnessLeft { get; }

    IDeviceParameter<uint> IrBrightnessRight { get; }

    IDeviceValue<IrBrightness> IrBrightness { get; }

    string GetLeapDip();

    Task ScanDisplayPortAsync();

    DisplayDetectorData GetDisplayDetectorData();

    Task ResetHeadsetAsync();

    Task InitializeAsync();

    Task<FirmwareLockStatus> GetFirmwareLockStatusAsync();

    Task LockFirmwareAsync();

    Task FactoryResetAsync();

    Task<IdentResponse> GetIdentResponseAsync();

    Task<VersionInfoResponse> GetVersionInfoResponseAsync();

    Task<IpdResponse> GetIpdResponseAsync();

    /// <summary>
    /// Sets both IPD values synchronously; TestIpdAsync takes the same left and right pair but is
    /// async, cancellable and returns a response.
    /// </summary>
    void SetIpdValues(uint leftIpd, uint rightIpd);

    Task SetSerialNumberAsync(uint value);

    Task SetProductIdAsync(string productId);

    /// <summary>
    /// Screensaver values go in and come out as the same PowerSettings type; reset and forced state
    /// are separate calls.
    /// </summary>
    Task SetScreensaverValuesAsync(PowerSettings powerSettings);

    Task<PowerSettings> GetScreensaverValuesAsync();

    Task ResetScreensaverAsync();

    Task ForceScreensaverStateAsync(ScreensaverStateType screensaverStateType);
    Task<DumpNvmResponse> GetNvmDumpResponseAsync();
    Task<CpuStatsResponse> GetCpuStatsResponseAsync();
    Task SendBringupCommandAsync();
    Task<EdidResponse> GetEdidResponseAsync();
    Task AnxResetChipAsync();
    Task AnxResetVideoAsync();
    /// <summary>
    /// Both MR firmware calls are synchronous: update takes a file path, restore takes a device
    /// instance number.
    /// </summary>
    void UpdateMrFirmware(string filepath);
    void RestoreMrFirmware(int devInst);

    MrStreamingConnectionInfoModel TestStreamingConnection();

    /// <summary>
    /// Left and right LCD brightness are updated by separate calls taking the same request type.
    /// </summary>
    Task UpdateLeftLcdBrightnessSettingsAsync(LcdBrightnessSettingsRequest request);

    Task UpdateRightLcdBrightnessSettingsAsync(LcdBrightnessSettingsRequest request);


    Task<LcdBrightnessResponse> GetLcdBrightnessResponseAsync();

    Task<LcdResolutionResponse> GetLcdResolutionResponseAsync();

    Task<LedBrightnessResponse> GetLedBrightnessResponseAsync();

    Task<LedLogoResponse> GetLedLogoColorAsync();

    Task<ScreensaverResponse> GetScreensaverResponseAsync();

    Task<LedPatternResponse> GetLedPatternResponseAsync();

    Task<SensorTestResponseModel> TestSensorAsync();

    Task<TempResponseModel> TestTemperatureAsync();

    TempEvent[] GetTemperatureEvents();

    TemperatureRange[] GetTemperatureStatistics();

    Task<DebugResponse> GetDebugResponseAsync();

    Task UpdateDebugSettingsAsync(DebugRequest request);

    Task<PeripheralResponseData[]> GetUsbPeripheralsAsync();

    Task UpdateUsbPeripheralsAsync(bool[] requestedState);

    /// <summary>
    /// Current readings, the logged history and clearing that log are three separate synchronous
    /// calls.
    /// </summary>
    DeviceTemperature GetCurrentTemperatureData();

    DeviceTemperatureLog GetLoggedTemperatureData();

    void ClearTemperatureLog();
    Task<AsyncIpdResultResponse> TestIpdAsync(uint leftIpd, uint rightIpd, CancellationToken cancellationToken);
}
