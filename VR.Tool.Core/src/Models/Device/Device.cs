/*
 * Presents one headset as a single object over two services: the device service drives open/close
 * state and pushes IPD, IMU, debug and MR camera notifications, while the communication service
 * carries the individual commands. The constructor hooks the service events to private handlers
 * that re-raise them from this class, and builds the readable values and writable parameters
 * through the two factories. Most public methods hand the call straight to the communication
 * service. When the open state changes, the handler checks IDENT, starts or stops a once-a-minute
 * uptime refresh, authenticates in Commercial mode, refreshes DeviceType and Ipd, and only then
 * raises OpenedStateChanged.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Settings;
using VR.Tool.Device.Enums;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Interfaces;
using VR.Tool.Device.Models;
using VR.Tool.Device.Models.DeviceCommunicationModels;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;
using VR.Tool.Device.Models.DisplayDetectorModels;
using Requests = VR.Tool.Device.Models.DeviceCommunicationModels.Requests;

namespace VR.Tool.Core.Models.Device;

public class Device : IDevice
{
    /// <summary>
    /// Raised only at the end of the internal open/close handling, so subscribers run after the
    /// IDENT check, uptime task start or stop, authentication attempt and the DeviceType/Ipd
    /// refresh requests have all happened.
    /// </summary>
    public event EventHandler<DeviceStateEventArgs> OpenedStateChanged;
    public event EventHandler OpenDeviceFailed;
    public event EventHandler<IpdChangedEventArgs> IpdChanged;
    public event EventHandler<DebugMessageReceivedEventArgs> DebugMessageReceived;
    public event EventHandler<ImuDataEventArgs> ImuChanged;
    public event EventHandler<PowerSettingsEventArgs> PowerSettingsChanged;
    /// <summary>
    /// The empty default handler keeps this event non-null, which is why its forwarding handler
    /// invokes it without a null check.
    /// </summary>
    public event EventHandler AvailableMrCamerasChanged = (s, e) => { };

    private readonly IDeviceService _deviceService;
    private readonly IDeviceCommunicationService _deviceCommunicationService;
    private readonly ILogger<Device> _logger;
    private readonly ApplicationSettings _applicationSettings;
    private readonly IPopupWindowProvider _popupWindowProvider;

    /// <summary>
    /// The uptime loop task and its token source are replaced on each open and cancelled and
    /// awaited on close; they stay null until the first open.
    /// </summary>
    private Task _uptimeRefreshingTask;
    private CancellationTokenSource _uptimeRefreshingCancellationTokenSource;

    public Device(ILogger<Device> logger, IDeviceService deviceService, IDeviceCommunicationService deviceCommunicationService,
        IDeviceParameterFactory parameterFactory, IDeviceValueFactory valueFactory, ApplicationSettings applicationSettings,
        IPopupWindowProvider popupWindowProvider)
    {
        _logger = logger;
        _deviceService = deviceService;
        _deviceCommunicationService = deviceCommunicationService;
        _applicationSettings = applicationSettings;
        _popupWindowProvider = popupWindowProvider;

        // The handlers are attached before the parameters and values exist, so an event raised
        // during construction could reach handlers that read DeviceType or Ipd while they are
        // still null.
        _deviceService.OpenedStateChanged += DeviceService_OpenedStateChangedAsync;
        _deviceService.OpenDeviceFailed += DeviceService_OpenedDeviceFailed;
        _deviceService.IpdChanged += DeviceService_IpdChanged;
        _deviceService.ImuChanged += DeviceService_ImuChanged;
        _deviceService.DebugMessageReceived += DeviceService_DebugMessageRecieved;
        _deviceService.AvailableMrCamerasChanged += DeviceService_AvailableMrCamerasChanged;
        _deviceCommunicationService.PowerSettingsChanged += DeviceCommunicationService_PowerSettingsChanged;

        IsSoundEnabled = parameterFactory.CreateIsSoundEnabled();
        IsImuEnabled = parameterFactory.CreateIsImuEnabled();
        BiasCompensation = parameterFactory.CreateBiasCompensation();
        ImuDeadzone = parameterFactory.CreateImuDeadzone();
        LcdBrightness = parameterFactory.CreateLcdBrightness();
        IsScreensaverEnabled = parameterFactory.CreateIsScreensaverEnabled();
        LcdResolution = parameterFactory.CreateLcdResolution();
        IsTePwmAllowed = parameterFactory.CreateIsTePwmAllowed();
        IsLedLogoEnabled = parameterFactory.CreateIsLedLogoEnabled();
        var x = IsLedLogoEnabled.Value;
        x.ToString();
        LedLogoColor = parameterFactory.CreateLedLogoColor();
        IsAnxPowerOn = parameterFactory.CreateIsAnxPowerOn();
        IsAnxHpdOn = parameterFactory.CreateIsAnxHpdOn();
        (IrBrightnessLeftRight, IrBrightnessLeft, IrBrightnessRight) = parameterFactory.CreateIrBrightness();
        IrBrightness = valueFactory.CreateIrBrightness();
        SerialNumber = valueFactory.CreateSerialNumber();
        HardwareId = valueFactory.CreateHardwareId();
        Ipd = valueFactory.CreateIpd();
        DeviceType = valueFactory.CreateDeviceType();
        FirmwareVersion = valueFactory.CreateFirmwareVersion();
        BootloaderVersion = valueFactory.CreateBootloaderVersion();
        MultiImuStatus = valueFactory.CreateMultiImuStatus();
        IsFirmwareRestoreAllowed = valueFactory.CreateIsFirmwareRestoreAllowed();
        IsTePwmSupported = valueFactory.CreateIsTePwmSupported();
        LcdResolutionDefault = valueFactory.CreateLcdResolutionDefault();
        LcdResolutionDefaultTiled = valueFactory.CreateLcdResolutionDefaultTiled();
        HmdUptimeMinutes = valueFactory.CreateHmdUptimeMinutes();
        DisplayUptimeMinutes = valueFactory.CreateDisplayUptimeMinutes();
        LeftPanelMode = valueFactory.CreateLeftPanelMode();
        RightPanelMode = valueFactory.CreateRightPanelMode();
        LeftPanelMaxPulseLength = valueFactory.CreateLeftPanelMaxPulseLength();
        RightPanelMaxPulseLength = valueFactory.CreateRightPanelMaxPulseLength();
        MrIsConnected = valueFactory.CreateIsMrConnected();
        MrFirmwareVersion = valueFactory.CreateMrFirmwareVersion();
        MrMasterModuleVersionInfo = valueFactory.GetMrMasterModuleVersionInfo();
        MrMasterModuleInfo = valueFactory.GetMrMasterModuleInfo();
        MrSlaveModuleInfo = valueFactory.GetMrSlaveModuleInfo();
        IsMr3 = valueFactory.CreateIsMr3();
    }

    /// <summary>
    /// Read from the device service on every access rather than cached, so it reflects the state at
    /// the moment of the call.
    /// </summary>
    public bool IsOpened
    {
        get => _deviceService.IsOpened;
    }

    /// <summary>
    /// True only when the current DeviceType value is one of the nine listed types; any other value
    /// gives false.
    /// </summary>
    public bool IsDorranix => DeviceType.Value is Enums.DeviceType.DorranixOne or Enums.DeviceType.DorranixExpress or Enums.DeviceType.DorranixExpressPro or Enums.DeviceType.DorranixExpressProWifi or Enums.DeviceType.DorranixHero or Enums.DeviceType.DorranixStrata or Enums.DeviceType.DorranixExpressCastellan or Enums.DeviceType.DorranixStrataPlus or Enums.DeviceType.DorranixStrataPlusCastellan;

    public IDeviceValue<string> SerialNumber { get; }

    public IDeviceValue<Enums.DeviceType> DeviceType { get; }

    public IDeviceValue<string> HardwareId { get; }

    public IDeviceValue<IpdData> Ipd { get; }

    public IDeviceValue<FirmwareVersion> FirmwareVersion { get; }

    public IDeviceValue<FirmwareVersion> BootloaderVersion { get; }

    public IDeviceValue<MultiImuStatus> MultiImuStatus { get; }

    public IDeviceValue<bool> IsFirmwareRestoreAllowed { get; }

    public IDeviceValue<bool> IsTePwmSupported { get; }

    public IDeviceParameter<bool> IsTePwmAllowed { get; }

    public IDeviceValue<string> LeftPanelMode { get; }

    public IDeviceValue<string> RightPanelMode { get; }

    #region Sound / IMU

    public IDeviceParameter<bool> IsSoundEnabled { get; }

    public IDeviceParameter<bool> IsImuEnabled { get; }

    public IDeviceParameter<bool> BiasCompensation { get; }

    public IDeviceParameter<double> ImuDeadzone { get; }

    #endregion

    #region Screensaver

    public IDeviceParameter<int> LcdBrightness { get; }

    public IDeviceParameter<bool> IsScreensaverEnabled { get; }

    #endregion

    #region Lcd

    public IDeviceParameterWithSupportedValues<string> LcdResolution { get; }

    public IDeviceValue<string> LcdResolutionDefault { get; }

    public IDeviceValue<string> LcdResolutionDefaultTiled { get; }

    #endregion

    #region Led

    public IDeviceParameter<bool> IsLedLogoEnabled { get; }

    public IDeviceParameter<IrBrightness> IrBrightnessLeftRight { get; }

    public IDeviceParameter<uint> IrBrightnessLeft { get; }

    public IDeviceParameter<uint> IrBrightnessRight { get; }

    public IDeviceValue<IrBrightness> IrBrightness { get; }

    public IDeviceParameter<Color> LedLogoColor { get; }

    #endregion

    #region Uptime

    public IDeviceValue<int> HmdUptimeMinutes { get; }

    public IDeviceValue<int> DisplayUptimeMinutes { get; }

    #endregion

    #region ANX3443

    public IDeviceParameter<bool> IsAnxPowerOn { get; }

    public IDeviceParameter<bool> IsAnxHpdOn { get; }

    #endregion

    #region MR

    public IDeviceValue<bool> MrIsConnected { get; }
    public IDeviceValue<string> MrFirmwareVersion { get; }
    public IDeviceValue<MrModuleVersionInfo> MrMasterModuleVersionInfo { get; }
    public IDeviceValue<MrModuleInfo> MrMasterModuleInfo { get; }
    public IDeviceValue<MrModuleInfo> MrSlaveModuleInfo { get; }
    public IDeviceValue<bool> IsMr3 { get; }

    #endregion

    public IDeviceValue<double?> LeftPanelMaxPulseLength { get; }
    public IDeviceValue<double?> RightPanelMaxPulseLength { get; }

    /// <summary>
    /// Unlike most members, this one is synchronous and never throws: any exception from the
    /// communication service is logged and turned into a null result, so callers must handle null.
    /// </summary>
    public string GetLeapDip()
    {
        try
        {
            return _deviceCommunicationService.GetLeapDip();
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Cannot get Leap DIP.");
            return null;
        }
    }

    #region Display Detector functions

    public async Task ScanDisplayPortAsync()
    {
        await _deviceCommunicationService.ScanDisplayPortAsync();
    }

    public DisplayDetectorData GetDisplayDetectorData()
    {
        return _deviceCommunicationService.GetDisplayDetectorData();
    }

    #endregion

    #region Reset functions

    /// <summary>
    /// Failures are logged and swallowed, so the returned task always completes normally; the other
    /// reset and lock calls below let exceptions reach the caller.
    /// </summary>
    public async Task ResetHeadsetAsync()
    {
        try
        {
            await _deviceCommunicationService.ResetHeadsetAsync();
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Cannot reset headset.");
        }
    }

    #endregion

    #region Lock functions

    public async Task<FirmwareLockStatus> GetFirmwareLockStatusAsync()
    {
        return await _deviceCommunicationService.GetFirmwareLockStatusAsync();
    }

    public async Task LockFirmwareAsync()
    {
        await _deviceCommunicationService.LockFirmwareAsync();
    }

    public async Task FactoryResetAsync()
    {
        await _deviceCommunicationService.FactoryResetAsync();
    }

    #endregion

    #region IDENT/Version info/Ipd functions

    public async Task<IdentResponse> GetIdentResponseAsync()
    {
        return await _deviceCommunicationService.GetIdentResponseAsync();
    }

    public async Task<VersionInfoResponse> GetVersionInfoResponseAsync()
    {
        return await _deviceCommunicationService.GetVersionInfoResponseAsync();
    }

    public async Task<IpdResponse> GetIpdResponseAsync()
    {
        return await _deviceCommunicationService.GetIpdResponseAsync();
    }

    /// <summary>
    /// Sends the IPD pair without waiting for a delayed result, whereas TestIpdAsync sends the same
    /// pair and awaits the device's asynchronous result.
    /// </summary>
    public void SetIpdValues(uint leftIpd, uint rightIpd)
    {
        _deviceCommunicationService.SetIpdValues(leftIpd, rightIpd);
    }

    /// <summary>
    /// The token is passed through, so cancelling it ends the wait for the delayed response.
    /// </summary>
    public async Task<AsyncIpdResultResponse> TestIpdAsync(uint leftIpd, uint rightIpd, CancellationToken cancellationToken)
    {
        return await _deviceCommunicationService.SetIpdValuesAndGetDelayedResponseAsync(leftIpd, rightIpd, cancellationToken);
    }

    public async Task SetSerialNumberAsync(uint value)
    {
        await _deviceCommunicationService.SetSerialNumberAsync(value);
    }

    public async Task SetProductIdAsync(string productId)
    {
        await _deviceCommunicationService.SetProductIdAsync(productId);
    }

    #endregion

    #region Dumps

    public async Task<DumpNvmResponse> GetNvmDumpResponseAsync()
    {
        return await _deviceCommunicationService.GetNvmDumpResponseAsync();
    }

    public async Task<CpuStatsResponse> GetCpuStatsResponseAsync()
    {
        return await _deviceCommunicationService.GetCpuStatsResponseAsync();
    }

    #endregion

    #region Bringup command

    public async Task SendBringupCommandAsync()
    {
        await _deviceCommunicationService.SendBringupCommandAsync();
    }

    #endregion

    #region EDID

    public async Task<EdidResponse> GetEdidResponseAsync()
    {
        return await _deviceCommunicationService.GetEdidResponseAsync();
    }

    #endregion

    #region ANX3443

    public async Task AnxResetChipAsync()
    {
        await _deviceCommunicationService.AnxResetChipAsync();
    }

    public async Task AnxResetVideoAsync()
    {
        await _deviceCommunicationService.AnxResetVideoAsync();
    }

    #endregion

    #region LCD

    public async Task UpdateLeftLcdBrightnessSettingsAsync(LcdBrightnessSettingsRequest request)
    {
        await _deviceCommunicationService.UpdateLeftLcdBrightnessSettingsAsync(request);
    }

    public async Task<LcdResolutionResponse> GetLcdResolutionResponseAsync()
    {
        return await _deviceCommunicationService.GetLcdResolutionResponseAsync();
    }

    public async Task UpdateRightLcdBrightnessSettingsAsync(LcdBrightnessSettingsRequest request)
    {
        await _deviceCommunicationService.UpdateRightLcdBrightnessSettingsAsync(request);
    }

    public async Task<LedBrightnessResponse> GetLedBrightnessResponseAsync()
    {
        return await _deviceCommunicationService.GetLedBrightnessResponseAsync();
    }

    public async Task<LcdBrightnessResponse> GetLcdBrightnessResponseAsync()
    {
        return await _deviceCommunicationService.GetLcdBrightnessResponseAsync();
    }

    #endregion

    #region Led

    public async Task<LedLogoResponse> GetLedLogoColorAsync()
    {
        return await _deviceCommunicationService.GetLedLogoColorAsync();
    }

    #endregion

    #region Screensaver

    /// <summary>
    /// Power settings change notifications from the communication service come back through
    /// DeviceCommunicationService_PowerSettingsChanged and are re-raised with this object as
    /// sender.
    /// </summary>
    public async Task SetScreensaverValuesAsync(PowerSettings powerSettings)
    {
        await _deviceCommunicationService.SetScreensaverValuesAndRaisePowerSettingsChangedAsync(powerSettings);
    }

    public async Task<PowerSettings> GetScreensaverValuesAsync()
    {
        return await _deviceCommunicationService.GetScreensaverValuesAsync();
    }

    public async Task<ScreensaverResponse> GetScreensaverResponseAsync()
    {
        return await _deviceCommunicationService.GetScreensaverResponseAsync();
    }

    public async Task ResetScreensaverAsync()
    {
        await _deviceCommunicationService.ResetScreensaverAsync();
    }

    public async Task ForceScreensaverStateAsync(ScreensaverStateType screensaverStateType)
    {
        await _deviceCommunicationService.ForceScreensaverStateAsync(screensaverStateType);
    }

    #endregion

    #region LED

    public async Task<LedPatternResponse> GetLedPatternResponseAsync()
    {
        return await _deviceCommunicationService.GetLedPatternResponseAsync();
    }

    #endregion

    #region IMU sensors

    public async Task<SensorTestResponseModel> TestSensorAsync()
    {
        return await _deviceCommunicationService.TestSensorAsync();
    }

    #endregion

    #region USB peripherals

    /// <summary>
    /// Copies the peripheral collection into a new array, so callers cannot change the response's
    /// own list.
    /// </summary>
    public async Task<PeripheralResponseData[]> GetUsbPeripheralsAsync()
    {
        var response = await _deviceCommunicationService.GetUsbResponseAsync();
        return response.Peripherals.ToArray();
    }

    /// <summary>
    /// The flags are copied in order, so index i of requestedState sets peripheral i; for example,
    /// [true, false, true] becomes PeripheralsEnabled [true, false, true]. A null array throws at
    /// Length before any command is sent.
    /// </summary>
    public async Task UpdateUsbPeripheralsAsync(bool[] requestedState)
    {
        var request = new Requests.UsbRequest()
        {
            PeripheralsEnabled = new(requestedState.Length)
        };

        request.PeripheralsEnabled.AddRange(requestedState);

        await _deviceCommunicationService.SetUsbDevicesAsync(request);
    }

    #endregion

    /// <summary>
    /// The synchronous Initialize runs on the thread pool so the calling thread, such as a UI
    /// thread, is not blocked while it works.
    /// </summary>
    public async Task InitializeAsync()
    {
        await Task.Run(_deviceService.Initialize);
    }

    #region Temperature

    public async Task<TempResponseModel> TestTemperatureAsync()
    {
        return await _deviceCommunicationService.TestTemperatureAsync();
    }

    #endregion

    #region MR helpers

    public void UpdateMrFirmware(string filepath)
    {
        _deviceCommunicationService.UpdateMrFirmware(filepath);
    }

    public void RestoreMrFirmware(int devInst)
    {
        _deviceCommunicationService.RestoreMrFirmware(devInst);
    }

    public MrStreamingConnectionInfoModel TestStreamingConnection()
    {
        return _deviceCommunicationService.TestStreamingConnection();
    }

    #endregion

    /// <summary>
    /// Returns the service task directly without awaiting, so any exception surfaces only when the
    /// caller awaits the result.
    /// </summary>
    public Task<DebugResponse> GetDebugResponseAsync()
    {
        return _deviceCommunicationService.GetDebugResponseAsync();
    }

    public async Task UpdateDebugSettingsAsync(Requests.DebugRequest request)
    {
        await _deviceCommunicationService.UpdateDebugSettingsAsync(request);
    }

    #region Temperature

    /// <summary>
    /// Unwraps the events collection from the response and copies it into an array.
    /// </summary>
    public TempEvent[] GetTemperatureEvents()
    {
        return _deviceCommunicationService.GetTemperatureEvents().Events.ToArray();
    }

    /// <summary>
    /// Only the temperature ranges are taken from the statistics response; any other data in it is
    /// dropped.
    /// </summary>
    public TemperatureRange[] GetTemperatureStatistics()
    {
        return _deviceCommunicationService.GetStatistics().TemperatureRanges.ToArray();
    }

    public DeviceTemperatureLog GetLoggedTemperatureData()
    {
        return _deviceCommunicationService.GetLoggedTemperatureData();
    }

    public DeviceTemperature GetCurrentTemperatureData()
    {
        return _deviceCommunicationService.GetCurrentTemperatureData();
    }

    public void ClearTemperatureLog()
    {
        _deviceCommunicationService.ClearTemperatureLog();
    }

    #endregion

    /// <summary>
    /// Handles both opening and closing; the later steps run in both cases, so the DeviceType and
    /// Ipd refresh and the public event happen on close as well.
    /// </summary>
    private async void DeviceService_OpenedStateChangedAsync(object sender, DeviceStateEventArgs e)
    {
        if (IsOpened)
        {
            // Runs first so that a failed IDENT ends the process before the uptime loop or
            // authentication can send anything else.
            EnsureIdentCommandCommunicationIsSuccessful();

            // A new token source is made per open; the same token is passed to Task.Run and to the
            // loop, so a cancel before the task starts prevents it from running at all.
            _uptimeRefreshingCancellationTokenSource = new CancellationTokenSource();
            _uptimeRefreshingTask = Task.Run(() => StartRefreshingUptimesAsync(_uptimeRefreshingCancellationTokenSource.Token),
                _uptimeRefreshingCancellationTokenSource.Token);
        }
        else
        {
            // Null-conditional because a close can arrive before any open has created the source.
            _uptimeRefreshingCancellationTokenSource?.Cancel();

            try
            {
                if (_uptimeRefreshingTask != null)
                {
                    // Awaiting waits for the loop to end; a cancelled Task.Delay or a task
                    // cancelled before starting ends in OperationCanceledException, which is
                    // expected here and ignored below.
                    await _uptimeRefreshingTask;
                }
            }
            catch (OperationCanceledException)
            {
                //ignored
            }
            catch (Exception ex)
            {
                // Any other failure from the loop, such as an exception from an uptime update, is
                // logged and shown in a blocking error popup.
                _logger.LogError(ex, "Error while stopping uptime refreshing task.");
                _popupWindowProvider.ShowErrorAndWaitForClose("Error while stopping uptime refreshing task.");
            }
        }

        // IsOpened is read again here rather than reusing the earlier check, so a close that
        // happened meanwhile skips authentication.
        if (IsOpened && _applicationSettings.ApplicationMode == ApplicationModeType.Commercial)
        {
            try
            {
                _deviceCommunicationService.Authenticate();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "App could not authenticate to device.");
                // An authentication failure does not stop the open; the error is logged, shown,
                // and the handler goes on to refresh values and raise the event.
                _popupWindowProvider.ShowErrorAndWaitForClose("App could not authenticate to device.");
            }
        }

        // Refreshed on both open and close; when closed the values are expected to return to their
        // empty state.
        DeviceType.UpdateValue();
        Ipd.UpdateValue();

        OpenedStateChanged?.Invoke(this, e);
    }

    /// <summary>
    /// The original event args are dropped and replaced with EventArgs.Empty, with this object as
    /// sender.
    /// </summary>
    private void DeviceService_OpenedDeviceFailed(object sender, EventArgs e)
    {
        OpenDeviceFailed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// The IPD, IMU and debug handlers forward the original sender and args unchanged, unlike the
    /// open-state, open-failed and power-settings handlers, which use this object as sender.
    /// </summary>
    private void DeviceService_IpdChanged(object sender, IpdChangedEventArgs e)
    {
        IpdChanged?.Invoke(sender, e);
    }

    private void DeviceService_ImuChanged(object sender, ImuDataEventArgs e)
    {
        ImuChanged?.Invoke(sender, e);
    }

    private void DeviceService_DebugMessageRecieved(object sender, DebugMessageReceivedEventArgs e)
    {
        DebugMessageReceived?.Invoke(sender, e);
    }

    private void DeviceService_AvailableMrCamerasChanged(object sender, EventArgs e)
    {
        AvailableMrCamerasChanged.Invoke(sender, e);
    }

    /// <summary>
    /// Uses the synchronous IDENT call; success only means no exception was thrown, and the
    /// response itself is not inspected.
    /// </summary>
    private void EnsureIdentCommandCommunicationIsSuccessful()
    {
        try
        {
            _deviceCommunicationService.GetIdentResponse();
        }
        catch (Exception ex)
        {
            _logger.LogCritical(ex, "Initial IDENT call failed, shutting down the app to prevent device firmware breakdown");
            // FailFast ends the process at once without running finally blocks or further
            // handlers, so nothing after this line runs on failure.
            Environment.FailFast("Initial IDENT call failed, shutting down the app to prevent device firmware breakdown");
        }
    }

    /// <summary>
    /// Re-raised with this object as sender so subscribers see the Device, not the communication
    /// service.
    /// </summary>
    private void DeviceCommunicationService_PowerSettingsChanged(object sender, PowerSettingsEventArgs e)
    {
        PowerSettingsChanged?.Invoke(this, e);
    }

    /// <summary>
    /// Refreshes both uptimes immediately and then once every 60 * 1000 ms, that is every minute,
    /// until the token is cancelled.
    /// </summary>
    private async Task StartRefreshingUptimesAsync(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            HmdUptimeMinutes.UpdateValue();
            DisplayUptimeMinutes.UpdateValue();
            // Passing the token makes cancellation end the delay at once with an exception instead
            // of waiting out the remaining minute.
            await Task.Delay(60 * 1000, token);
        }
    }
}
