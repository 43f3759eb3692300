/*
 * Creates the read-only values IDevice exposes, one method per property, covering identity,
 * firmware and bootloader versions, IMU status, LCD defaults, uptimes, panel modes and pulse
 * lengths, MR state and IR brightness.
 */
using VR.Tool.Core.Enums;
using VR.Tool.Device.Models;
using VR.Tool.Device.Models.DeviceCommunicationModels.Entities;

namespace VR.Tool.Core.Interfaces;

public interface IDeviceValueFactory
{
    IDeviceValue<string> CreateSerialNumber();
    IDeviceValue<string> CreateHardwareId();
    IDeviceValue<IpdData> CreateIpd();
    /// <summary>
    /// Firmware and bootloader versions both come back as FirmwareVersion values.
    /// </summary>
    IDeviceValue<FirmwareVersion> CreateFirmwareVersion();

    IDeviceValue<FirmwareVersion> CreateBootloaderVersion();

    IDeviceValue<MultiImuStatus> CreateMultiImuStatus();

    IDeviceValue<DeviceType> CreateDeviceType();

    IDeviceValue<bool> CreateIsFirmwareRestoreAllowed();

    IDeviceValue<bool> CreateIsTePwmSupported();

    IDeviceValue<string> CreateLcdResolutionDefault();

    IDeviceValue<string> CreateLcdResolutionDefaultTiled();

    IDeviceValue<int> CreateHmdUptimeMinutes();

    IDeviceValue<int> CreateDisplayUptimeMinutes();

    IDeviceValue<string> CreateLeftPanelMode();

    IDeviceValue<string> CreateRightPanelMode();

    /// <summary>
    /// Return nullable doubles, so a panel's maximum pulse length can be absent.
    /// </summary>
    IDeviceValue<double?> CreateLeftPanelMaxPulseLength();

    IDeviceValue<double?> CreateRightPanelMaxPulseLength();

    IDeviceValue<string> CreateMrFirmwareVersion();

    /// <summary>
    /// Named Get, yet like the Create methods these return IDeviceValue objects; they match
    /// IDevice's MR master and slave properties.
    /// </summary>
    IDeviceValue<MrModuleVersionInfo> GetMrMasterModuleVersionInfo();

    IDeviceValue<MrModuleInfo> GetMrMasterModuleInfo();

    IDeviceValue<MrModuleInfo> GetMrSlaveModuleInfo();

    IDeviceValue<bool> CreateIsMrConnected();

    IDeviceValue<bool> CreateIsMr3();

    /// <summary>
    /// Read-only counterpart of IDeviceParameterFactory.CreateIrBrightness, returning the combined
    /// IrBrightness only.
    /// </summary>
    IDeviceValue<IrBrightness> CreateIrBrightness();
}
