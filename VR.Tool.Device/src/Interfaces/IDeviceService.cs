using System;
using SelmeVik.DevCom;
using VR.Tool.Common;
using VR.Tool.Device.EventArguments;
using VR.Tool.Device.Models;

namespace VR.Tool.Device.Interfaces;

/// <summary>
/// Tracks the active headset and passes on its events. As an ITerminator it is shut down along with
/// the tool.
/// </summary>
public interface IDeviceService : ITerminator
{
    /// <summary>
    /// Fires every time after successful or unsuccessful attempt to connect or disconnect.
    /// </summary>
    event EventHandler<DeviceStateEventArgs> OpenedStateChanged;

    /// <summary>
    /// Fires every time attempt to open device is unsuccessful
    /// </summary>
    event EventHandler OpenDeviceFailed;

    /// <summary>
    /// Fires when device sends ACC mark IMU sample.
    /// </summary>
    event EventHandler<ImuDataEventArgs> ImuChanged;

    /// <summary>
    /// Fires every time IPD is changed on the device.
    /// </summary>
    event EventHandler<IpdChangedEventArgs> IpdChanged;

    /// <summary>
    /// Fires every time server reconfigured. <see cref="AvailableMrCameras"/> can be retreived.
    /// </summary>
    event EventHandler AvailableMrCamerasChanged;

    /// <summary>
    /// Fires every time TRACE, DEBUG messages arrive.
    /// </summary>
    event EventHandler<DebugMessageReceivedEventArgs> DebugMessageReceived;
    /// <summary>
    /// Raised when a protocol response arrives after its request.
    /// </summary>
    event EventHandler<DelayedProtocolResponseReceivedEventArgs> DelayedProtocolMessageReceived;

    /// <summary>
    /// Device was restarted through update.
    /// </summary>
    bool IsRestartExpected { get; set; }

    /// <summary>
    /// Device opened successfuly.
    /// </summary>
    bool IsOpened { get; }

    /// <summary>
    /// Current device communication interface.
    /// </summary>
    internal IHmdDevice? ActiveDevice { get; }

    /// <summary>
    /// Initialize device service.
    /// </summary>
    void Initialize();

    /// <summary>
    /// Get multi camera firmware version.
    /// </summary>
    string GetMrFirmwareVersion();

    /// <summary>
    /// Indicates if MR camera is connected
    /// </summary>
    bool IsMrConnected();

    /// <summary>
    /// Indicates if MR camera is multi (check both values)
    /// </summary>
    bool IsMr3();

    /// <summary>
    /// Returns detailed version info about master camera module (if not connected, return null)
    /// </summary>
    /// <returns></returns>
    MrModuleVersionInfo GetMrVersionsMasterModuleInfo();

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

    /// <summary>
    /// Update camera module firmware
    /// </summary>
    /// <param name="filepath">Firmware to upload</param>
    void UpdateMrFirmware(string filepath);

    /// <summary>
    /// Restore previous camera module firmware
    /// </summary>
    /// <param name="devInst"></param>
    void RestoreMrFirmware(int devInst);

    /// <summary>
    /// Test multi camera UDP streaming and calculate lost packet count among other statistics.
    /// </summary>
    MrStreamingConnectionInfoModel TestStreamingConnection();
}
