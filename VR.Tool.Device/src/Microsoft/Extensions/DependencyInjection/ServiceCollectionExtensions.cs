/*
 * Registers one of three device setups in an IServiceCollection: the real device path with its
 * connection, protocol and firmware services, a dummy manager factory, or simulated MR devices
 * built from fixed values.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using SelmeVik;
using VR.Tool.Device.Enums;
using VR.Tool.Device.Factories;
using VR.Tool.Device.Interfaces;
using VR.Tool.Device.Mocking;
using VR.Tool.Device.Services;
using VR.Tool.Device.Services.Firmware;

namespace Microsoft.Extensions.DependencyInjection;

public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Registers the device manager factory as a single shared instance, with the services of the
    /// real device path. The IServiceBridgeInterfacesProvider it needs is registered where the
    /// headset family is known.
    /// </summary>
    public static void AddDeviceManagerFactory(this IServiceCollection services)
    {
        // Each of these is a singleton, so the factory and the services it relies on have one
        // shared instance per provider.
        services.AddSingleton<IDeviceManagerFactory, DeviceManagerFactory>();
        services.AddSingleton<IDeviceConnectionService, DeviceConnectionService>();
        services.AddSingleton<IDeviceService, DeviceService>();
        services.AddSingleton<IDeviceCommunicationService, DeviceCommunicationService>();
        services.AddSingleton<IProtocolCommandService, ProtocolCommandService>();
        services.AddSingleton<IFirmwareParserFactory, FirmwareParserFactory>();
        services.AddSingleton<IMrFirmwareParser, MrFirmwareParser>();
    }
    
    public static void AddDummyDeviceManagerFactory(this IServiceCollection services)
    {
        services.AddSingleton<IDeviceManagerFactory, DummyDeviceManagerFactory>();
        // Transient, so every request for IDeviceManager yields a new DummyDeviceManager while the
        // factory stays shared.
        services.AddTransient<IDeviceManager, DummyDeviceManager>();
    }

    public static void RegisterSimulatedMrDevices(this IServiceCollection services, Func<IServiceProvider, HeadsetType> getHeadsetType, uint serialNumber, bool isPrimary, int major, int minor, int bugifx, int build,
        string hardwareId, string portInfo, bool isMr3 = false)
    {
        // Built once per call; isPrimary is stored as IsMaster and bugifx as Bugfix.
        var configuration = new SimulatedMrDeviceConfiguration
        {
            SerialNumber = serialNumber,
            IsMaster = isPrimary,
            Major = major,
            Minor = minor,
            Bugfix = bugifx,
            Build = build,
            HardwareId = hardwareId,
            PortInfo = portInfo,
            IsMr3 = isMr3
        };
        // Each call adds one more ISimulatedMrDevice registration, so two calls register two
        // devices, resolvable together as IEnumerable<ISimulatedMrDevice>.
        services.AddSingleton<ISimulatedMrDevice>(sp => new SimulatedMrDevice(sp.GetRequiredService<ILogger<SimulatedMrDevice>>(), configuration));
    }
}
