/*
 * Simulates an MR device as one master unit and one slave unit. The constructor sorts the injected
 * simulated devices by their IsMaster flag, and every later query or command goes to those two
 * fields. Module info is copied from the simulated units' properties. A firmware update parses the
 * file once and applies the same parsed header to each unit that exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using DeviceComms;
using Selvelix.Common;
using Selvelix.Common.Providers;
using SelmeVik.DevCom;
using VR.Tool.Device.Services;

namespace VR.Tool.Device.Mocking;

internal partial class DummyMrDevice : IDummyMrDevice, IMrDevice
{
    private readonly IDateTimeProvider _dateTimeProvider;
    private readonly IMrFirmwareParser _firmwareParser;
    private readonly ISimulatedMrDevice _masterDevice;
    private readonly ISimulatedMrDevice _slaveDevice;

    public DummyMrDevice(
        IDateTimeProvider dateTimeProvider,
        IMrFirmwareParser firmwareParser,
        IEnumerable<ISimulatedMrDevice> mrDevices
    )
    {
        _dateTimeProvider = dateTimeProvider;
        _firmwareParser = firmwareParser;

        // SingleOrDefault gives null when no device matches and throws when more than one does, so
        // two masters or two slaves fail construction.
        _masterDevice = mrDevices.Where(c => c.Configuration.IsMaster).SingleOrDefault();
        _slaveDevice = mrDevices.Where(c => !c.Configuration.IsMaster).SingleOrDefault();
    }

    public bool IsConnected()
    {
        // Connection needs both units; for example, a master with no slave reports false.
        return _masterDevice is not null && _slaveDevice is not null;
    }

    public bool IsMr3()
    {
        return _masterDevice is not null && _masterDevice.IsMr3;
    }

    public MRModuleInfo? MasterModuleInfo()
    {
        if (_masterDevice is null)
        {
            return null;
        }

        // Only the master reports serial number, bootloader version and restore availability;
        // old_firmware_available is true when the unit holds a RestoreVersion, and devinst is
        // fixed at 1.
        var masterModuleInfo = new MRModuleInfo
        {
            sn = _masterDevice.SerialNumber,
            hwid = _masterDevice.HardwareId,
            version_major = _masterDevice.Version.Major,
            version_minor = _masterDevice.Version.Minor,
            version_bugfix = _masterDevice.Version.Bugfix,
            version_build = _masterDevice.Version.Build,
            bl_version_major = _masterDevice.BootloaderVersion.Major,
            bl_version_minor = _masterDevice.BootloaderVersion.Minor,
            bl_version_bugfix = _masterDevice.BootloaderVersion.Bugfix,
            bl_version_build = _masterDevice.BootloaderVersion.Build,
            port_info = _masterDevice.PortInfo,
            old_firmware_available = _masterDevice.RestoreVersion is not null,
            devinst = 1,
        };
        return masterModuleInfo;
    }

    public bool RestoreFirmware(int devinst, FlashCallbackDelegate progressCallback)
    {
        // Throws when no master was found, before devinst is passed on to the simulated unit.
        Guard.IsNotNullInContext(_masterDevice);

        return _masterDevice.RestoreFirmware(devinst);
    }

    public MRModuleInfo? SlaveModuleInfo()
    {
        if (_slaveDevice is null)
        {
            return null;
        }

        var slaveModuleInfo = new MRModuleInfo
        {
            hwid = _slaveDevice.HardwareId,
            version_major = _slaveDevice.Version.Major,
            version_minor = _slaveDevice.Version.Minor,
            version_bugfix = _slaveDevice.Version.Bugfix,
            version_build = _slaveDevice.Version.Build,
            port_info = _slaveDevice.PortInfo,
        };
        return slaveModuleInfo;
    }

    public MrStreamingConnectionInfo? TestStreamingConnection()
    {
        // Blocks the calling thread for five seconds, then reports a successful test.
        Thread.Sleep(5000);

        return new MrStreamingConnectionInfo
        {
            infoString = "Streaming test was successfull",
            testSuccessful = true
        };
    }

    public string? UpdateFirmware(string filepath, MrBringupOptions options, FlashCallbackDelegate progressCallback)
    {
        // Reading and parsing happen before either unit is touched, so a missing file or a failed
        // parse leaves both units unchanged.
        byte[] bytes = File.ReadAllBytes(filepath);
        MrFirmwareHeader parsed = _firmwareParser.Parse(bytes);

        // The null-conditional calls update whichever units exist, and null is returned in every
        // case.
        _masterDevice?.UpdateFirmware(parsed);
        _slaveDevice?.UpdateFirmware(parsed);

        return null;
    }
}
