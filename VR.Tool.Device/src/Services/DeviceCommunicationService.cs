/*
 * Turns the headset's feature calls into protocol commands. Most members build a request, send it
 * through the protocol command service, and either read one field of the typed answer or map it
 * into a model. The MR camera members go straight to the device service. Nothing is cached, so
 * every property read or method call is a fresh round trip, and several properties send the same
 * command again (IDENT, VersionInfo, LCDBRIGHTNESS). Exceptions are not caught here, so a missing
 * headset, a time-out or a device error reaches the caller as thrown below.
 */
using Selvelix.Common.Providers;
using SelmeVik.DevCom;
using VR.Tool.Device.Enums;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Exceptions;
using VR.Tool.Device.Extensions;
using VR.Tool.Device.Interfaces;
using VR.Tool.Device.MappingExtensions;
using VR.Tool.Device.Models;
using VR.Tool.Device.Models.DeviceCommunicationModels;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;
using VR.Tool.Device.Models.DeviceCommunicationModels.Requests;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;
using VR.Tool.Device.Models.DisplayDetectorModels;

namespace VR.Tool.Device.Services;

/// <summary>
/// The open headset's commands, each one protocol command (or a few) through the protocol command
/// service; the MR camera calls go to the device service.
/// </summary>
public class DeviceCommunicationService : IDeviceCommunicationService
{
    /// <summary>
    /// Every IDENT, TEMP, FWLOCK and other protocol exchange goes through this service, either
    /// directly or through Send and SendAsync.
    /// </summary>
    private readonly IProtocolCommandService _protocolCommandService;
    /// <summary>
    /// Supplies the open headset for the calls that use the device bridge directly (the Ultraleap
    /// lookup and the plain IPD set), and handles every MR camera call.
    /// </summary>
    private readonly IDeviceService _deviceService;
    /// <summary>
    /// The temperature methods stamp samples with this local clock, not with times from the device.
    /// </summary>
    private readonly IDateTimeProvider _dateTimeProvider;

    public DeviceCommunicationService(IProtocolCommandService protocolCommandService, IDeviceService deviceService, IDateTimeProvider dateTimeProvider)
    {
        _protocolCommandService = protocolCommandService;
        _deviceService = deviceService;
        _dateTimeProvider = dateTimeProvider;
    }

    /// <summary>
    /// Raised only by SetScreensaverValuesAndRaisePowerSettingsChangedAsync, after the SCREENSAVER
    /// command has completed without an exception.
    /// </summary>
    public event EventHandler<PowerSettingsEventArgs>? PowerSettingsChanged;

    /// <summary>
    /// Each read sends a new IDENT command, so reading SerialNumber and ProductId costs two round
    /// trips; a caller needing several ident fields can call GetIdentResponse once.
    /// </summary>
    public string SerialNumber => GetIdentResponse().Sn;

    public string ProductId => GetIdentResponse().ProductId;

    /// <summary>
    /// The hardware id comes from the same VersionInfo answer that GetFirmwareVersion and
    /// GetBootloaderVersion decode, but each member sends its own request.
    /// </summary>
    public string HwId => Send<VersionInfoResponse>(ProtocolRequestTypes.VersionInfo).Hwid;

    /// <summary>
    /// The ipd answer carries no distances in meters, so those are zero.
    /// </summary>
    public IpdData Ipd
    {
        get
        {
            var response = Send<IpdResponse>(ProtocolRequestTypes.IPD);
            return new IpdData(response.LeftPanel.Ipd, response.RightPanel.Ipd, response.Focus.Ipd, 0, 0);
        }
    }

    /// <summary>
    /// Reads the device's FWRESTORE answer; RestoreFirmware itself always sends Force = true and
    /// does not consult this value.
    /// </summary>
    public bool IsFirmwareRestoreAllowed => Send<FwRestoreResponse>(ProtocolRequestTypes.FWRESTORE).Permitted;

    /// <summary>
    /// TE PWM support comes from the LCDBRIGHTNESS answer, the same command that the two
    /// pulse-length properties below send again.
    /// </summary>
    public bool IsTePwmSupported => Send<LcdBrightnessResponse>(ProtocolRequestTypes.LCDBRIGHTNESS).TePwmSupported;

    /// <summary>
    /// Both resolution defaults come from the LcdResolution answer, which is sent again for each
    /// property.
    /// </summary>
    public string LcdResolutionDefault => Send<LcdResolutionResponse>(ProtocolRequestTypes.LcdResolution).Default;

    public string LcdResolutionDefaultTiled => Send<LcdResolutionResponse>(ProtocolRequestTypes.LcdResolution).DefaultTiled;

    /// <summary>
    /// Each uptime property sends its own STATS command through GetStatistics.
    /// </summary>
    public int HmdUptimeMinutes => GetStatistics().HmdUptime;

    public int DisplayUptimeMinutes => GetStatistics().DisplayUptime;

    /// <summary>
    /// Null when ident reports no panel object for that side, through the null-conditional access.
    /// </summary>
    public string LeftPanelMode => GetIdentResponse().LeftPanel?.Mode;

    public string RightPanelMode => GetIdentResponse().RightPanel?.Mode;

    /// <summary>
    /// Null when the answer has no settings object for that eye, or that object has no maximum
    /// pulse length.
    /// </summary>
    public double? LeftPanelMaxPulseLength => Send<LcdBrightnessResponse>(ProtocolRequestTypes.LCDBRIGHTNESS).SettingsLe?.PulseLengthPctMax;

    public double? RightPanelMaxPulseLength => Send<LcdBrightnessResponse>(ProtocolRequestTypes.LCDBRIGHTNESS).SettingsRe?.PulseLengthPctMax;

    /// <summary>
    /// The device instance path of the Ultraleap controller attached to the headset, or null.
    /// </summary>
    public string GetLeapDip()
    {
        // Throws DeviceNotConnectedException when nothing is open; if the description has null
        // children or no child of type UltraLeap, the result is null.
        var device = _deviceService.ActiveDevice ?? throw new DeviceNotConnectedException("No device is opened.");
        return device.GetDeviceDesc().children?.FirstOrDefault(c => c.type == DeviceType.UltraLeap)?.dip;
    }

    public void SetIpdValues(uint leftIpd, uint rightIpd)
    {
        var device = _deviceService.ActiveDevice ?? throw new DeviceNotConnectedException("No device is opened.");
        // Uses the bridge's IPD setter instead of a protocol command, and no IPDRESULT is awaited,
        // unlike the method below.
        device.SetIpdAsync(new HmdIpd { left = leftIpd, right = rightIpd });
    }

    /// <summary>
    /// The IPD request carries Async = true, and the outcome is read from the separately delivered
    /// IPDRESULT message; with Timeout.Infinite, only that message or cancellation of the token
    /// ends the wait.
    /// </summary>
    public async Task<AsyncIpdResultResponse> SetIpdValuesAndGetDelayedResponseAsync(uint leftIpd, uint rightIpd, CancellationToken cancellationToken)
    {
        // Listening starts before the command is sent, so a quick result is not missed.
        var result = _protocolCommandService.GetDelayedResponseAsync<AsyncIpdResultResponse>(ProtocolRequestTypes.IPDRESULT, Timeout.Infinite, cancellationToken);
        await _protocolCommandService.SendProtocolCommandAsync(ProtocolRequestTypes.IPD, new IpdRequest { LeftPanel = (int)leftIpd, RightPanel = (int)rightIpd, Async = true });
        // Awaited only after the send has completed; cancelling the token surfaces here as an
        // OperationCanceledException from the listener.
        return await result;
    }

    /// <summary>
    /// The firmware and bootloader versions each take their own VersionInfo round trip, and
    /// ToFirmwareVersion turns the reported value into the tool's version type.
    /// </summary>
    public FirmwareVersion GetFirmwareVersion() => Send<VersionInfoResponse>(ProtocolRequestTypes.VersionInfo).Firmware.ToFirmwareVersion();

    public FirmwareVersion GetBootloaderVersion() => Send<VersionInfoResponse>(ProtocolRequestTypes.VersionInfo).Bootloader.ToFirmwareVersion();

    public MultiImuStatus GetMultiImuStatus()
    {
        var response = Send<ImuResponse>(ProtocolRequestTypes.IMU);
        // Three cases: when MultiImuSupported is false the result is NotSupported whatever
        // MultiImuRunning says; otherwise running gives SupportedAndRunning and not running gives
        // SupportedButNotRunning.
        return !response.MultiImuSupported ? MultiImuStatus.NotSupported
            : response.MultiImuRunning ? MultiImuStatus.SupportedAndRunning : MultiImuStatus.SupportedButNotRunning;
    }

    /// <summary>
    /// The display detector data is built from a fresh IDENT answer each call.
    /// </summary>
    public DisplayDetectorData GetDisplayDetectorData() => GetIdentResponse().ToDisplayDetectorData();

    /// <summary>
    /// The answer text of RESET is discarded; only a failed result matters, and it arrives as an
    /// exception.
    /// </summary>
    public void ResetHeadset() => _protocolCommandService.SendProtocolCommand(ProtocolRequestTypes.RESET);

    public Task ResetHeadsetAsync() => _protocolCommandService.SendProtocolCommandAsync(ProtocolRequestTypes.RESET);

    /// <summary>
    /// GetMultiImuStatus sends the same IMU command with no request to read the state; here the
    /// Reset flag is set.
    /// </summary>
    public void ResetImu() => _protocolCommandService.SendProtocolCommand(ProtocolRequestTypes.IMU, new ImuRequest { Reset = true });

    public async Task SetScreensaverValuesAndRaisePowerSettingsChangedAsync(PowerSettings powerSettings)
    {
        await _protocolCommandService.SendProtocolCommandAsync(ProtocolRequestTypes.SCREENSAVER, powerSettings.ToScreensaverRequest());
        // The event carries the settings that were passed in, not values read back from the
        // device, and it is not raised if the send throws.
        PowerSettingsChanged?.Invoke(this, new PowerSettingsEventArgs(powerSettings));
    }

    public async Task<PowerSettings> GetScreensaverValuesAsync() => (await GetScreensaverResponseAsync()).ToPowerSettings();

    /// <summary>
    /// Each chunk is its own FWUPGRADE command with the given sequence number and sequence length;
    /// the order of chunks is up to the caller.
    /// </summary>
    public void SendFirmwareChunk(int sequenceNumber, int sequenceLength, byte[] chunkData) =>
        _protocolCommandService.SendProtocolCommand(ProtocolRequestTypes.FWUPGRADE, CreateFirmwareChunkRequest(sequenceNumber, sequenceLength, chunkData));

    public Task SendFirmwareChunkAsync(int sequenceNumber, int sequenceLength, byte[] chunkData) =>
        _protocolCommandService.SendProtocolCommandAsync(ProtocolRequestTypes.FWUPGRADE, CreateFirmwareChunkRequest(sequenceNumber, sequenceLength, chunkData));

    /// <summary>
    /// Force = true is always set, and IsFirmwareRestoreAllowed is not checked first.
    /// </summary>
    public void RestoreFirmware() => _protocolCommandService.SendProtocolCommand(ProtocolRequestTypes.FWRESTORE, new FwRestoreRequest { Force = true });

    public Task RestoreFirmwareAsync() => _protocolCommandService.SendProtocolCommandAsync(ProtocolRequestTypes.FWRESTORE, new FwRestoreRequest { Force = true });

    public FirmwareLockStatus GetFirmwareLockStatus() => Send<FwlockResponse>(ProtocolRequestTypes.FWLOCK).GetStatus();

    public async Task<FirmwareLockStatus> GetFirmwareLockStatusAsync() => (await SendAsync<FwlockResponse>(ProtocolRequestTypes.FWLOCK)).GetStatus();

    /// <summary>
    /// Locks at the highest level the device offers.
    /// </summary>
    public void LockFirmware()
    {
        var response = Send<FwlockResponse>(ProtocolRequestTypes.FWLOCK);
        // Two round trips: FWLOCK with no request reads the available levels, then FWLOCK is sent
        // with Level set to their maximum; for available levels 1, 2 and 3, the request carries
        // Level = 3.
        _protocolCommandService.SendProtocolCommand(ProtocolRequestTypes.FWLOCK, new FwlockRequest { Level = response.Available.Max() });
    }

    /// <summary>
    /// Runs the synchronous two-step lock on a thread-pool thread.
    /// </summary>
    public Task LockFirmwareAsync() => Task.Run(LockFirmware);

    public Task FactoryResetAsync() => _protocolCommandService.SendProtocolCommandAsync(ProtocolRequestTypes.RESTORENVM);

    /// <summary>
    /// The AuthResponse is discarded, so a failed check is seen only as an exception from the
    /// protocol command service, such as the invalid-signature error.
    /// </summary>
    public void Authenticate() => Send<AuthResponse>(ProtocolRequestTypes.AUTH);

    public IdentResponse GetIdentResponse() => Send<IdentResponse>(ProtocolRequestTypes.IDENT);

    public Task<IpdResponse> GetIpdResponseAsync() => SendAsync<IpdResponse>(ProtocolRequestTypes.IPD);

    public Task<IdentResponse> GetIdentResponseAsync() => SendAsync<IdentResponse>(ProtocolRequestTypes.IDENT);

    public Task<VersionInfoResponse> GetVersionInfoResponseAsync() => SendAsync<VersionInfoResponse>(ProtocolRequestTypes.VersionInfo);

    /// <summary>
    /// Only Sn is set; ProductId stays null and is left out of the request.
    /// </summary>
    public void SetSerialNumber(uint value) => _protocolCommandService.SendProtocolCommand(ProtocolRequestTypes.IDENT, new IdentRequest { Sn = value });

    public Task SetSerialNumberAsync(uint value) => _protocolCommandService.SendProtocolCommandAsync(ProtocolRequestTypes.IDENT, new IdentRequest { Sn = value });

    /// <summary>
    /// Only ProductId is set; Sn stays null and is left out of the request.
    /// </summary>
    public Task SetProductIdAsync(string productId) => _protocolCommandService.SendProtocolCommandAsync(ProtocolRequestTypes.IDENT, new IdentRequest { ProductId = productId });

    public IrBrightness GetIrBrightness()
    {
        var response = Send<IrBrightnessResponse>(ProtocolRequestTypes.IRBRIGHTNESS);
        // Left and right brightness and the supported flag all come from one IRBRIGHTNESS answer.
        return new IrBrightness(response.BrightnessLe, response.BrightnessRe, response.Supported);
    }

    public Task ResetScreensaverAsync() => _protocolCommandService.SendProtocolCommandAsync(ProtocolRequestTypes.SCREENSAVER, new ScreensaverRequest { Reset = true });

    /// <summary>
    /// The enum is sent as its integer value in ForceState.
    /// </summary>
    public Task ForceScreensaverStateAsync(ScreensaverStateType screensaverStateType) =>
        _protocolCommandService.SendProtocolCommandAsync(ProtocolRequestTypes.SCREENSAVER, new ScreensaverRequest { ForceState = (int)screensaverStateType });

    public Task ScanDisplayPortAsync() => _protocolCommandService.SendProtocolCommandAsync(ProtocolRequestTypes.DPSCAN);

    public Task<DumpNvmResponse> GetNvmDumpResponseAsync() => SendAsync<DumpNvmResponse>(ProtocolRequestTypes.DUMPNVM);

    public Task<CpuStatsResponse> GetCpuStatsResponseAsync() => SendAsync<CpuStatsResponse>(ProtocolRequestTypes.CPUSTATS);

    public Task SendBringupCommandAsync() => _protocolCommandService.SendProtocolCommandAsync(ProtocolRequestTypes.BRINGUP);

    public Task<EdidResponse> GetEdidResponseAsync() => SendAsync<EdidResponse>(ProtocolRequestTypes.EDID);

    /// <summary>
    /// Both ANX calls send the same command and differ only in the subcommand: chip reset or video
    /// reset.
    /// </summary>
    public Task AnxResetChipAsync() => _protocolCommandService.SendProtocolCommandAsync(ProtocolRequestTypes.ANX, new AnxRequest { Subcmd = AnxSubCmdTypes.ChipReset });

    public Task AnxResetVideoAsync() => _protocolCommandService.SendProtocolCommandAsync(ProtocolRequestTypes.ANX, new AnxRequest { Subcmd = AnxSubCmdTypes.VideoReset });

    /// <summary>
    /// Only SettingsLe is set here, and only SettingsRe in the right-panel method, so each request
    /// carries one eye's settings.
    /// </summary>
    public Task UpdateLeftLcdBrightnessSettingsAsync(LcdBrightnessSettingsRequest request) =>
        _protocolCommandService.SendProtocolCommandAsync(ProtocolRequestTypes.LCDBRIGHTNESS, new LcdBrightnessRequest { SettingsLe = request });

    public Task UpdateRightLcdBrightnessSettingsAsync(LcdBrightnessSettingsRequest request) =>
        _protocolCommandService.SendProtocolCommandAsync(ProtocolRequestTypes.LCDBRIGHTNESS, new LcdBrightnessRequest { SettingsRe = request });

    public Task<LcdBrightnessResponse> GetLcdBrightnessResponseAsync() => SendAsync<LcdBrightnessResponse>(ProtocolRequestTypes.LCDBRIGHTNESS);

    public Task<LcdResolutionResponse> GetLcdResolutionResponseAsync() => SendAsync<LcdResolutionResponse>(ProtocolRequestTypes.LcdResolution);

    public Task<LedBrightnessResponse> GetLedBrightnessResponseAsync() => SendAsync<LedBrightnessResponse>(ProtocolRequestTypes.LEDBRIGHTNESS);

    public Task<LedLogoResponse> GetLedLogoColorAsync() => SendAsync<LedLogoResponse>(ProtocolRequestTypes.LEDLOGO);

    public Task<ScreensaverResponse> GetScreensaverResponseAsync() => SendAsync<ScreensaverResponse>(ProtocolRequestTypes.SCREENSAVER);

    public Task<LedPatternResponse> GetLedPatternResponseAsync() => SendAsync<LedPatternResponse>(ProtocolRequestTypes.LEDPATTERN);

    /// <summary>
    /// The SensorTestResponse is mapped to the tool's model before it is returned.
    /// </summary>
    public async Task<SensorTestResponseModel> TestSensorAsync() => (await SendAsync<SensorTestResponse>(ProtocolRequestTypes.SENSORTEST)).ToModel();

    public Task<DebugResponse> GetDebugResponseAsync() => SendAsync<DebugResponse>(ProtocolRequestTypes.DEBUG);

    public Task UpdateDebugSettingsAsync(DebugRequest request) => _protocolCommandService.SendProtocolCommandAsync(ProtocolRequestTypes.DEBUG, request);

    /// <summary>
    /// TEMP with no request gives the current readings; the methods below set TempRequest flags to
    /// read events, page through the log or clear it.
    /// </summary>
    public async Task<TempResponseModel> TestTemperatureAsync() => (await SendAsync<TempResponse>(ProtocolRequestTypes.TEMP)).ToModel();

    /// <summary>
    /// These MR members hand over to the device service, which opens the MR camera on first use.
    /// </summary>
    public string GetMrFirmwareVersion() => _deviceService.GetMrFirmwareVersion();

    public bool IsMrConnected() => _deviceService.IsMrConnected();

    public bool IsMr3() => _deviceService.IsMr3();

    public MrModuleVersionInfo GetMrMasterModuleVersionInfo() => _deviceService.GetMrVersionsMasterModuleInfo();

    public MrModuleInfo GetMrMasterModuleInfo() => _deviceService.GetMrMasterModuleInfo();

    public MrModuleInfo GetMrSlaveModuleInfo() => _deviceService.GetMrSlaveModuleInfo();

    public void UpdateMrFirmware(string filePath) => _deviceService.UpdateMrFirmware(filePath);

    public void RestoreMrFirmware(int devInst) => _deviceService.RestoreMrFirmware(devInst);

    public MrStreamingConnectionInfoModel TestStreamingConnection() => _deviceService.TestStreamingConnection();

    /// <summary>
    /// The same TEMP command with EventsRead set; the events come back in the TempResponse.
    /// </summary>
    public TempResponse GetTemperatureEvents() => Send<TempResponse>(ProtocolRequestTypes.TEMP, new TempRequest { EventsRead = true });

    public StatsResponse GetStatistics() => Send<StatsResponse>(ProtocolRequestTypes.STATS);

    public Task<UsbResponse> GetUsbResponseAsync() => SendAsync<UsbResponse>(ProtocolRequestTypes.USB);

    /// <summary>
    /// The caller builds the UsbRequest, and it is sent as given.
    /// </summary>
    public Task SetUsbDevicesAsync(UsbRequest request) => _protocolCommandService.SendProtocolCommandAsync(ProtocolRequestTypes.USB, request);

    /// <summary>
    /// The log is read page by page from its start until an empty page. Its entries carry no names
    /// and no time: the names are those of the current readings, in the same order, and each entry
    /// is taken as one minute, the last one ending now, with its fan samples spread over it.
    /// </summary>
    public DeviceTemperatureLog GetLoggedTemperatureData()
    {
        // Read first, because the current sensor and fan lists give the names and the index order
        // for the unnamed log entries.
        var current = Send<TempResponse>(ProtocolRequestTypes.TEMP);
        // The reset is sent before the LogPrint loop, which pages from the position it sets.
        _protocolCommandService.SendProtocolCommand(ProtocolRequestTypes.TEMP, new TempRequest { LogPrintReset = true });
        var log = new List<LogData>();
        List<LogData> page;
        // Each page is one TEMP command with LogPrint set, so a log of N non-empty pages costs N +
        // 1 requests, the last one returning an empty list.
        while ((page = Send<TempResponse>(ProtocolRequestTypes.TEMP, new TempRequest { LogPrint = true }).LogData).Count > 0)
        {
            log.AddRange(page);
        }

        var end = _dateTimeProvider.LocalNow;
        // With 3 entries and end at 12:00, entry 0 starts at 11:57, entry 1 at 11:58 and entry 2
        // at 11:59, so the last entry ends at 12:00. log.Count is read when the lambdas run, after
        // the loop has finished.
        DateTime GetEntryStart(int index) => end.AddMinutes(index - log.Count);
        // Sensor i of the current readings is paired with T[i] of every entry, one sample per
        // entry, so each sensor series has as many samples as the log has entries.
        var sensors = current.Sensors.Select((sensor, i) => new MeasurementSeries(sensor.Name,
            log.Select((entry, index) => new Sample(GetEntryStart(index), entry.T[i])).ToArray()));
        var fans = current.Fans.Select((fan, i) => new MeasurementSeries(fan.Name,
            log.SelectMany((entry, index) => entry.F[i].Select((value, n) => new Sample(GetEntryStart(index).AddMinutes((double)n / entry.F[i].Count), value))).ToArray()));
        return new DeviceTemperatureLog(sensors.ToArray(), fans.ToArray());
    }

    /// <summary>
    /// Readings without a value are left out.
    /// </summary>
    public DeviceTemperature GetCurrentTemperatureData()
    {
        var response = Send<TempResponse>(ProtocolRequestTypes.TEMP);
        // Every reading of this call shares this one local timestamp.
        var now = _dateTimeProvider.LocalNow;
        MeasurementMultiSample ToSample(List<TempResponseValues> values) =>
            new(now, values.Where(c => c.Value.HasValue).ToDictionary(c => c.Name, c => c.Value!.Value));
        return new DeviceTemperature(ToSample(response.Sensors), ToSample(response.Fans));
    }

    /// <summary>
    /// Sends TEMP with LogClear set.
    /// </summary>
    public void ClearTemperatureLog() => _protocolCommandService.SendProtocolCommand(ProtocolRequestTypes.TEMP, new TempRequest { LogClear = true });

    /// <summary>
    /// Used by the synchronous reads; no time-out is passed, so the protocol command service's
    /// default applies.
    /// </summary>
    private TResponse Send<TResponse>(string requestType, BaseRequest? request = null) where TResponse : BaseResponse =>
        _protocolCommandService.SendProtocolCommand<TResponse>(requestType, request);

    /// <summary>
    /// Takes no request, so every async read here is a bare command; writes that carry a request
    /// call the protocol command service directly.
    /// </summary>
    private Task<TResponse> SendAsync<TResponse>(string requestType) where TResponse : BaseResponse =>
        _protocolCommandService.SendProtocolCommandAsync<TResponse>(requestType);

    /// <summary>
    /// The CRC32 is computed over the raw chunk bytes, not over the base64 text placed in Payload.
    /// </summary>
    private static FwUpgradeRequest CreateFirmwareChunkRequest(int sequenceNumber, int sequenceLength, byte[] chunkData) => new()
    {
        Seqnr = sequenceNumber,
        SeqLen = sequenceLength,
        Payload = Convert.ToBase64String(chunkData),
        Crc32 = System.IO.Hashing.Crc32.HashToUInt32(chunkData)
    };
}
