/*
 * Keeps at most one open headset and one cached MR camera pair on top of the connection service.
 * Initialize hooks the three connection events before starting the service, and TerminateAsync
 * unhooks them before stopping it. Opening and closing the headset share _activeDevice and
 * _activeSerialNumber under one lock, and each change is reported through OpenedStateChanged after
 * the lock is released. Bridge IMU and IPD data are mapped to the tool's models and raised again,
 * and protocol messages are split into debug lines and delayed responses.
 */
using DeviceComms;
using Microsoft.Extensions.Logging;
using SelmeVik.DevCom;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Extensions;
using VR.Tool.Device.Interfaces;
using VR.Tool.Device.Models;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;
using ImuData = VR.Tool.Device.Models.ImuData;

namespace VR.Tool.Device.Services;

/// <summary>
/// Opens the first available headset whenever the list of available headsets changes and no
/// headset is open, and passes on its IMU, IPD and protocol messages. The MR camera pair is opened
/// on first use and again after the available MR cameras change.
/// </summary>
public class DeviceService : IDeviceService
{
    private const string _debugMessagePrefix = "[DEBUG]";

    private readonly IDeviceConnectionService _deviceConnectionService;
    private readonly ILogger<DeviceService> _logger;
    /// <summary>
    /// Guards _activeDevice and _activeSerialNumber in the open and close handlers so the two
    /// cannot interleave; _mrDevice is not under this lock.
    /// </summary>
    private readonly object _syncObject = new();
    private IHmdDevice? _activeDevice;
    /// <summary>
    /// Matches DeviceClosed events to the open headset; it is set and cleared together with
    /// _activeDevice.
    /// </summary>
    private string? _activeSerialNumber;
    private IMrDevice? _mrDevice;

    public DeviceService(IDeviceConnectionService deviceConnectionService, ILogger<DeviceService> logger)
    {
        _deviceConnectionService = deviceConnectionService;
        _logger = logger;
    }

    public event EventHandler<DeviceStateEventArgs>? OpenedStateChanged;
    public event EventHandler? OpenDeviceFailed;
    public event EventHandler<ImuDataEventArgs>? ImuChanged;
    public event EventHandler<IpdChangedEventArgs>? IpdChanged;
    public event EventHandler? AvailableMrCamerasChanged;
    public event EventHandler<DebugMessageReceivedEventArgs>? DebugMessageReceived;
    public event EventHandler<DelayedProtocolResponseReceivedEventArgs>? DelayedProtocolMessageReceived;

    /// <summary>
    /// Set by callers, passed into every DeviceStateEventArgs, and cleared only once a headset has
    /// been opened again.
    /// </summary>
    public bool IsRestartExpected { get; set; }

    public bool IsOpened => _activeDevice is not null;

    IHmdDevice? IDeviceService.ActiveDevice => _activeDevice;

    /// <summary>
    /// Opened lazily on first access and kept until AvailableMrCamerasChanged sets the field back
    /// to null.
    /// </summary>
    private IMrDevice MrDevice => _mrDevice ??= _deviceConnectionService.OpenMrDevice();

    /// <summary>
    /// Subscribes first, so the headsets found by the connection service's Initialize are opened
    /// at once.
    /// </summary>
    public void Initialize()
    {
        _deviceConnectionService.AvailableDevicesChanged += DeviceConnectionService_AvailableDevicesChanged;
        _deviceConnectionService.DeviceClosed += DeviceConnectionService_DeviceClosed;
        _deviceConnectionService.AvailableMrCamerasChanged += DeviceConnectionService_AvailableMrCamerasChanged;
        _deviceConnectionService.Initialize();
    }

    public async Task TerminateAsync()
    {
        // The handlers are removed before the connection service shuts down, so no open, close or
        // MR change raised during termination is handled here.
        _deviceConnectionService.AvailableDevicesChanged -= DeviceConnectionService_AvailableDevicesChanged;
        _deviceConnectionService.DeviceClosed -= DeviceConnectionService_DeviceClosed;
        _deviceConnectionService.AvailableMrCamerasChanged -= DeviceConnectionService_AvailableMrCamerasChanged;
        await _deviceConnectionService.TerminateAsync();
    }

    public string GetMrFirmwareVersion()
    {
        // Null when ToModel gives null, through the null-conditional call.
        return MrDevice.MasterModuleInfo().ToModel()?.GetVersionString();
    }

    public bool IsMrConnected()
    {
        return MrDevice.IsConnected();
    }

    public bool IsMr3()
    {
        return MrDevice.IsMr3();
    }

    public MrModuleVersionInfo GetMrVersionsMasterModuleInfo()
    {
        return MrDevice.MasterModuleInfo().ToFullModel();
    }

    public MrModuleInfo GetMrMasterModuleInfo()
    {
        return MrDevice.MasterModuleInfo().ToModel();
    }

    public MrModuleInfo GetMrSlaveModuleInfo()
    {
        return MrDevice.SlaveModuleInfo().ToModel();
    }

    /// <summary>
    /// The bridge returns a text only when the update did not succeed.
    /// </summary>
    public void UpdateMrFirmware(string filepath)
    {
        // A null or empty result means success; progress goes to the debug log through
        // LogMrFirmwareProgress.
        var result = MrDevice.UpdateFirmware(filepath, new MrBringupOptions(), LogMrFirmwareProgress);
        if (!string.IsNullOrEmpty(result))
        {
            throw new InvalidOperationException($"MR firmware update failed: {result}");
        }
    }

    public void RestoreMrFirmware(int devInst)
    {
        // Restore reports only true or false, and false becomes an exception naming the module
        // instance.
        if (!MrDevice.RestoreFirmware(devInst, LogMrFirmwareProgress))
        {
            throw new InvalidOperationException($"MR firmware restore of module {devInst} failed.");
        }
    }

    public MrStreamingConnectionInfoModel TestStreamingConnection()
    {
        var info = MrDevice.TestStreamingConnection();
        return new MrStreamingConnectionInfoModel(info.testSuccessful, info.infoString);
    }

    private void LogMrFirmwareProgress(int progress)
    {
        _logger.LogDebug("MR firmware progress {Progress}", progress);
    }

    /// <summary>
    /// An attempt is made only when no headset is open and one is available; it is reported
    /// through OpenedStateChanged whether it succeeds or not.
    /// </summary>
    private void DeviceConnectionService_AvailableDevicesChanged(object? sender, EventArgs e)
    {
        DeviceStateEventArgs args;
        lock (_syncObject)
        {
            // An open headset or an empty list makes this handler return without raising anything;
            // with several available, the first listed is taken.
            var deviceDescription = _activeDevice is null ? _deviceConnectionService.GetAvailableDevices().FirstOrDefault() : null;
            if (deviceDescription is null)
            {
                return;
            }

            try
            {
                var device = _deviceConnectionService.OpenDevice(deviceDescription.SerialNumber);
                // The callbacks are attached before the device is stored, so IsOpened turns true
                // only after all three are in place; if any step throws, _activeDevice stays null.
                device.SubscribeImu(Device_ImuChanged);
                device.SubscribeIpd(Device_IpdChanged);
                device.SubscribeProtocol(Device_ProtocolMessageReceived);
                _activeDevice = device;
                _activeSerialNumber = deviceDescription.SerialNumber;
            }
            catch (Exception ex)
            {
                // A failure is logged and signalled, and the handler then still reports the closed
                // state through OpenedStateChanged below.
                _logger.LogError(ex, "Cannot open device {SerialNumber}.", deviceDescription.SerialNumber);
                OpenDeviceFailed?.Invoke(this, EventArgs.Empty);
            }

            // Captured inside the lock before the flag is cleared, so subscribers still see
            // IsRestartExpected as true for the open that ends the restart.
            args = new DeviceStateEventArgs(IsRestartExpected);
            // The restart that was expected is over once a headset is open again.
            if (IsOpened)
            {
                IsRestartExpected = false;
            }
        }

        // Raised after the lock is released, so subscribers do not run while holding it.
        OpenedStateChanged?.Invoke(this, args);
    }

    private void DeviceConnectionService_DeviceClosed(object? sender, DeviceEventArgs e)
    {
        lock (_syncObject)
        {
            // Closes of any other headset are ignored; only a close of the open one clears the
            // state.
            if (e.SerialNumber != _activeSerialNumber)
            {
                return;
            }

            _activeDevice = null;
            _activeSerialNumber = null;
        }

        // IsRestartExpected is passed on unchanged here, because it is cleared only when a headset
        // opens again.
        OpenedStateChanged?.Invoke(this, new DeviceStateEventArgs(IsRestartExpected));
    }

    private void DeviceConnectionService_AvailableMrCamerasChanged(object? sender, EventArgs e)
    {
        // Dropping the cached camera makes the next MR call open it afresh through MrDevice.
        _mrDevice = null;
        AvailableMrCamerasChanged?.Invoke(this, e);
    }

    private void Device_ImuChanged(SelmeVik.DevCom.ImuData data)
    {
        // The bridge values are assigned field by field into the tool's ImuData, aliased above,
        // and its Quaternion.
        ImuChanged?.Invoke(this, new ImuDataEventArgs(new ImuData
        {
            TimeFw = data.timeFw,
            TimeOs = data.timeOs,
            SeqNum = data.seqNum,
            DelayUs = data.delayUs,
            Rotation = new Quaternion { X = data.rotation.x, Y = data.rotation.y, Z = data.rotation.z, W = data.rotation.w }
        }));
    }

    private void Device_IpdChanged(HmdIpd ipd)
    {
        // The meter values come from the bridge here, unlike the IPD read in
        // DeviceCommunicationService, which sets them to zero.
        IpdChanged?.Invoke(this, new IpdChangedEventArgs(new IpdData(ipd.left, ipd.right, ipd.focus, ipd.leftMeters, ipd.rightMeters)));
    }

    /// <summary>
    /// Debug lines ("[DEBUG] time [level] module: text") are passed on as they are; every other
    /// message is a delayed "[command]{json}" response.
    /// </summary>
    private void Device_ProtocolMessageReceived(ProtocolSubData data)
    {
        // An ordinal match, so the prefix check does not depend on the current culture.
        if (data.message.StartsWith(_debugMessagePrefix, StringComparison.Ordinal))
        {
            DebugMessageReceived?.Invoke(this, new DebugMessageReceivedEventArgs(new DebugMessageData(data.message)));
        }
        else
        {
            DelayedProtocolMessageReceived?.Invoke(this, new DelayedProtocolResponseReceivedEventArgs(data.message));
        }
    }
}
