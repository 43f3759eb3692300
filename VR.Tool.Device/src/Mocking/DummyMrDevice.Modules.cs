using DeviceComms;

namespace VR.Tool.Device.Mocking;

/// <summary>
/// The IMrDevice members that read the module list, wait for and reset modules, over the simulated
/// master and slave devices.
/// </summary>
internal partial class DummyMrDevice
{
    public bool ReadDeviceInfo()
    {
        return IsConnected();
    }

    public List<MRModuleInfo> ModuleInfoList()
    {
        return new[] { MasterModuleInfo(), SlaveModuleInfo() }.OfType<MRModuleInfo>().ToList();
    }

    public int ModulesCount()
    {
        return ModuleInfoList().Count;
    }

    /// <summary>
    /// Polls until both simulated modules are back in the system, e.g. after a firmware update.
    /// </summary>
    public bool WaitForDeviceConnection(int timeout, FlashCallbackDelegate progressCallback)
    {
        var deadline = _dateTimeProvider.Now.AddMilliseconds(timeout);
        while (!(IsConnected() && _masterDevice.IsConnected && _slaveDevice.IsConnected))
        {
            if (_dateTimeProvider.Now >= deadline)
            {
                return false;
            }

            Thread.Sleep(100);
        }

        return true;
    }

    /// <summary>
    /// A USB reset drops the module with that device instance and brings it back.
    /// </summary>
    public bool Reset(int devinst)
    {
        var device = devinst == MasterModuleInfo()?.devinst ? _masterDevice
            : devinst == SlaveModuleInfo()?.devinst ? _slaveDevice : null;
        if (device is null)
        {
            return false;
        }

        device.RemoveDevice();
        device.AddDevice();
        return true;
    }

    public string Hwid()
    {
        return _masterDevice?.HardwareId ?? string.Empty;
    }

    public bool IsMr3(string hwid)
    {
        return new[] { _masterDevice, _slaveDevice }.Any(c => c is not null && c.HardwareId == hwid && c.IsMr3);
    }
}
