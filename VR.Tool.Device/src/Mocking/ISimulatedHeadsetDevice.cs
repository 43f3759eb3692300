/*
 * Declares a simulated headset that can be ended through ITerminator and raises events when it is
 * added to or removed from the system, closed, or its IMU, IPD or debug state changes. Its
 * properties expose the emulated device state: resolution, serial number, version, firmware lock
 * and IPD range. Most methods come in request and response pairs, where a Set, Process or Handle
 * call takes a request and a matching Get call returns the response. Other methods drive adding,
 * removing, resetting and restoring the device, and take firmware chunks.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SelmeVik.DevCom;
using VR.Tool.Common;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Models;
using VR.Tool.Device.Models.DeviceCommunicationModels.Requests;
using VR.Tool.Device.Models.DeviceCommunicationModels.Responses;

namespace VR.Tool.Device.Mocking;

public interface ISimulatedHeadsetDevice : ITerminator
{
    public event EventHandler<SimulatedHeadsetDeviceEventArgs> AddToSystem;
    public event EventHandler Closed;
    public event EventHandler<SimulatedHeadsetDeviceEventArgs> RemoveFromSystem;
    public event EventHandler<ImuChangedEventArgs> ImuChanged;
    public event EventHandler<IpdChangedEventArgs> IpdChanged;
    event EventHandler<DebugMessageReceivedEventArgs> DebugMessageReceived;

    List<DeviceDesc> Children { get; }

    /// <summary>
    /// Resolution can be set, while ResolutionDefault and ResolutionDefaultTiled are read-only, so
    /// resetting to a default means reading one of them back into Resolution.
    /// </summary>
    string Resolution { get; set; }

    string ResolutionDefault { get; }

    string ResolutionDefaultTiled { get; }

    List<ResolutionInfoResponse> Resolutions { get; }

    string SerialNumber { get; }

    bool AudioDisabled { get; set; }

    VersionInfoResponse VersionInfo { get; }

    /// <summary>
    /// This is read-only here, and ProcessFirmwareChunk receives seqNum alongside it, so the
    /// implementation can track chunk order.
    /// </summary>
    int LastFwSeqNum { get; }

    bool FirmwareRestoreAllowed { get; }

    /// <summary>
    /// Nullable, so null is a state separate from every level listed in
    /// FirmwareLockAvailableLevels.
    /// </summary>
    int? FirmwareLockLevel { get; set; }

    int[] FirmwareLockAvailableLevels { get; }

    IpdData IpdData { get; }

    /// <summary>
    /// The IPD bounds are unsigned, so no negative limit can be expressed.
    /// </summary>
    uint IpdMaxValue { get; }

    uint IpdMinValue { get; }

    bool IsConnected { get; set; }

    LedPatternResponse LedPatternResponse { get; }

    bool HasUltraleap { get; }

    void SetScrensaver(ScreensaverRequest request);
    ScreensaverResponse GetScreensaver();
    void ProcessImuRequest(ImuRequest request);
    ImuResponse GetImuResponse();
    void HandleIrBrightnessRequest(IrBrightnessRequest request);
    IrBrightnessResponse GetIrBrightnessResponse();
    DumpNvmResponse GetDumpNvmResponse();
    void Reset();
    /// <summary>
    /// The delayed add and remove return Tasks for callers to await, while AddDevice below is
    /// synchronous.
    /// </summary>
    Task RemoveWithDelayAsync();
    Task AddDeviceDelayedAsync();
    void FactoryReset();
    void RestoreFirmware();
    Task StartProcessingIpdSetting(HmdIpd hmdIpd);
    void ProcessFirmwareChunk(int seqNum, int seqLen, string payload);
    void SetSerialNumber(uint serialNumber);
    void SetProductId(string productId);
    void AddDevice();
    void ProcessLcdBrightnessRequest(LcdBrightnessRequest request);
    LcdBrightnessResponse GetLcdBrightnessResponse();
    void HandleLedLogoRequest(LedLogoRequest request);
    LedLogoResponse GetLedLogoResponse();
    StatsResponse GetStatsResponse();
    CpuStatsResponse GetCpuStatsResponse();
    EdidResponse GetEdidResponse();
    IdentResponse GetIdentResponse();
    void HandleAnxRequest(AnxRequest request);
    AnxResponse GetAnxResponse();
    LedBrightnessResponse GetLedBrightnessResponse();
    SensorTestResponse GetSensorTestResponse();
    /// <summary>
    /// This is the only getter that takes a request, so the temperature response can depend on what
    /// was asked.
    /// </summary>
    TempResponse GetTemperatureResponse(TempRequest request);
    DebugResponse GetDebugResponse();
    void ProcessDebugRequest(DebugRequest request);
    PeripheralResponseData[] GetPeripheralResponse();
    /// <summary>
    /// The state arrives as a List&lt;bool&gt;, while GetPeripheralResponse returns an array of
    /// PeripheralResponseData.
    /// </summary>
    void SetPeripheralsState(List<bool> state);
}
