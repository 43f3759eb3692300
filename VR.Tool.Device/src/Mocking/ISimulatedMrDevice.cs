/*
 * Declares a simulated MR device with add and remove events, connection and identity properties,
 * and three firmware versions (main, bootloader, restore). It also updates firmware from a header
 * and restores firmware for a devinst, reporting the outcome as a bool.
 */
using System;
using VR.Tool.Device.Services;

namespace VR.Tool.Device.Mocking;

public interface ISimulatedMrDevice
{
    public event EventHandler<SimulatedMrDeviceEventArgs> RemoveFromSystem;
    public event EventHandler<SimulatedMrDeviceEventArgs> AddToSystem;
    bool IsConnected { get; set; }
    bool IsMr3 { get; }
    SimulatedMrDeviceConfiguration Configuration { get; }
    MrDeviceVersion Version { get; }
    MrDeviceVersion BootloaderVersion { get; }
    MrDeviceVersion RestoreVersion { get; }
    string HardwareId { get; set; }
    string PortInfo { get; set; }
    string SerialNumber { get; set; }

    void AddDevice();
    void RemoveDevice();
    void UpdateFirmware(MrFirmwareHeader header);
    bool RestoreFirmware(int devinst);
}
