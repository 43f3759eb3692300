/*
 * Each test builds a container with CreateServices, where the dummy device manager and one
 * SimulatedHeadsetDevice stand in for hardware. Open resolves IDeviceService and calls Initialize,
 * which opens the simulated headset. Tests then talk to it through IDeviceCommunicationService or
 * watch IDeviceService events. The optional replace callback lets a test override a registration,
 * such as a mocked IDeviceManager. Every awaited event is bounded by _wait.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Moq;
using SelmeVik;
using SelmeVik.DevCom;
using Selvelix.Common.Extensions;
using Selvelix.Common.Providers;
using VR.Tool.Device.Enums;
using VR.Tool.Device.Exceptions;
using VR.Tool.Device.Extensions;
using VR.Tool.Device.Helpers;
using VR.Tool.Device.Interfaces;
using VR.Tool.Device.Mocking;
using VR.Tool.Device.Models.DeviceCommunicationModels;
using VR.Tool.Device.Providers;
using VR.Tool.Device.Services.Firmware;
using Xunit;

namespace VR.Tool.Device.Tests;

/// <summary>
/// The simulated headset joined as the program joins it: VR.Tool.Device's registrations with the dummy device
/// manager, one SimulatedHeadsetDevice and a master and slave MR camera.
/// </summary>
public class DeviceTests
{
    /// <summary>
    /// Bounds each awaited event so a missing one fails the test after 15 s instead of hanging it.
    /// </summary>
    private static readonly TimeSpan _wait = TimeSpan.FromSeconds(15);

    private static ServiceProvider CreateServices(Action<IServiceCollection>? replace = null)
    {
        var services = new ServiceCollection();
        services.AddLogging();
        services.RegisterDateTimeProvider();
        services.AddSingleton<IHeadsetTypeProvider>(new HeadsetTypeProvider(HeadsetType.Elletor));
        services.AddDeviceManagerFactory();
        services.AddDummyDeviceManagerFactory();
        // The serial 0x5F000001 comes back as the hex text "5F000001". Reset and adding happen at
        // once, while removal waits 300 ms.
        services.AddSingleton(sp => new SimulatedHeadsetDevice(sp.GetRequiredService<ILogger<SimulatedHeadsetDevice>>(),
            sp.GetRequiredService<IDateTimeProvider>(), sp.GetRequiredService<IFirmwareParserFactory>(),
            new SimulatedHeadsetDeviceConfiguration
            {
                Start = DateTime.Now, SerialNumber = 0x5F000001, ProductId = "0", HasUltraleap = true,
                DelayBeforeReset = TimeSpan.Zero, DelayBeforeRemoval = TimeSpan.FromMilliseconds(300), DelayBeforeAdding = TimeSpan.Zero
            }));
        services.RegisterSimulatedMrDevices(sp => HeadsetType.Elletor, 1, isPrimary: true, 1, 2, 3, 4, "01", "port 1");
        services.RegisterSimulatedMrDevices(sp => HeadsetType.Elletor, 1, isPrimary: false, 1, 2, 3, 3, "02", "port 2");
        // The replacement runs last, so its registrations win over the defaults above when
        // services are resolved.
        replace?.Invoke(services);
        return services.BuildServiceProvider();
    }

    private static IDeviceService Open(IServiceProvider provider)
    {
        var deviceService = provider.GetRequiredService<IDeviceService>();
        deviceService.Initialize();
        return deviceService;
    }

    /// <summary>
    /// Subscribe before triggering the change so the event cannot be missed. TrySetResult tolerates
    /// the event firing more than once, and WaitAsync throws TimeoutException after _wait.
    /// </summary>
    private static Task WaitForOpenedStateAsync(IDeviceService deviceService, bool isOpened)
    {
        var completion = new TaskCompletionSource();
        deviceService.OpenedStateChanged += (_, _) =>
        {
            if (deviceService.IsOpened == isOpened)
            {
                completion.TrySetResult();
            }
        };
        return completion.Task.WaitAsync(_wait);
    }

    [Fact]
    public void Initialize_OpensTheSimulatedHeadsetAndReportsIt()
    {
        using var provider = CreateServices();
        var deviceService = provider.GetRequiredService<IDeviceService>();
        var reported = false;
        // Initialize raises the event before it returns, since the flag is checked right after it
        // with no waiting.
        deviceService.OpenedStateChanged += (_, _) => reported = deviceService.IsOpened;

        deviceService.Initialize();

        Assert.True(reported);
    }

    [Fact]
    public void IdentityAndFirmwareVersion_AreRead()
    {
        using var provider = CreateServices();
        Open(provider);
        var communication = provider.GetRequiredService<IDeviceCommunicationService>();

        Assert.Equal("5F000001", communication.SerialNumber);
        Assert.Equal("AB", communication.HwId);
        Assert.Equal("1.2.3.1", communication.GetFirmwareVersion().VersionNumber);
    }

    [Fact]
    public async Task SetIpd_GivesTheDelayedResultAfterTheLensesMoved()
    {
        using var provider = CreateServices();
        var deviceService = Open(provider);
        var communication = provider.GetRequiredService<IDeviceCommunicationService>();
        uint lastLeftIpd = 0;
        deviceService.IpdChanged += (_, e) => lastLeftIpd = e.IpdData.LeftIpd;

        // The token cancels after _wait. The result reports each lens separately, and the last
        // IpdChanged must carry the left value requested.
        var result = await communication.SetIpdValuesAndGetDelayedResponseAsync(4003, 5003, new CancellationTokenSource(_wait).Token);

        Assert.True(result.Left && result.Right);
        Assert.Equal(4003u, lastLeftIpd);
    }

    [Fact]
    public async Task ImuSamples_ReachImuChanged()
    {
        using var provider = CreateServices();
        var deviceService = Open(provider);
        var sample = new TaskCompletionSource<Models.ImuData>();
        deviceService.ImuChanged += (_, e) => sample.TrySetResult(e.ImuData);

        // The simulated sample's firmware time is the time since the headset's configured start.
        Assert.InRange((await sample.Task.WaitAsync(_wait)).TimeFw, 1u, (uint)_wait.TotalMicroseconds);
    }

    [Fact]
    public async Task RemovingTheSimulatedHeadset_ClosesIt()
    {
        using var provider = CreateServices();
        var deviceService = Open(provider);
        // The wait is set up before removal so the closing event is caught.
        var closed = WaitForOpenedStateAsync(deviceService, false);

        await provider.GetRequiredService<SimulatedHeadsetDevice>().RemoveWithDelayAsync();

        await closed;
    }

    [Fact]
    public async Task NvmDump_IsReadAndPassesItsChecksums()
    {
        using var provider = CreateServices();
        Open(provider);

        var dump = await provider.GetRequiredService<IDeviceCommunicationService>().GetNvmDumpResponseAsync();

        // Verify returns three booleans, and all three checksums must pass.
        Assert.Equal((true, true, true), dump.Verify());
    }

    [Fact]
    public void MrCameras_AreConnectedWithTheMasterVersion()
    {
        using var provider = CreateServices();
        Open(provider);
        var communication = provider.GetRequiredService<IDeviceCommunicationService>();

        Assert.True(communication.IsMrConnected());
        Assert.Equal("1.2.3.4", communication.GetMrFirmwareVersion());
    }

    [Fact]
    public void ProtocolCommand_WithoutOpenDevice_Throws()
    {
        using var provider = CreateServices();

        // Initialize is never called here, so no device is open and the command is refused.
        Assert.Throws<DeviceNotConnectedException>(() => provider.GetRequiredService<IProtocolCommandService>().SendProtocolCommand(ProtocolRequestTypes.RESET));
    }

    [Fact]
    public void ProtocolCommand_AnswerOtherThanOk_Throws()
    {
        // The lambda reads "result" on each call, so changing the variable later changes what the
        // mocked headset answers.
        var result = ProtocolCmdResult.Unknown;
        var device = new Mock<IHmdDevice>();
        device.Setup(c => c.SendProtocolCommand(It.IsAny<string>(), It.IsAny<int>())).Returns(() => Tuple.Create(result, string.Empty));
        var manager = new Mock<IDeviceManager>();
        // One device with serial "1" and no children, so the mocked manager reports no MR cameras.
        manager.Setup(c => c.GetDeviceList(It.IsAny<DeviceType>(), false)).Returns([new DeviceDesc { sn = "1", children = [] }]);
        manager.Setup(c => c.OpenHmdDevice(It.IsAny<DeviceDesc>())).Returns(device.Object);
        using var provider = CreateServices(services => services.AddSingleton(manager.Object));
        Open(provider);
        var communication = provider.GetRequiredService<IDeviceCommunicationService>();

        // An Unknown answer surfaces as a timeout, while DifferentSn surfaces as a
        // ResponseErrorException carrying that code.
        Assert.Throws<ResponseTimeoutException>(() => communication.GetIdentResponse());
        result = ProtocolCmdResult.DifferentSn;
        Assert.Equal(ErrorCode.DifferentSn, Assert.Throws<ResponseErrorException>(() => communication.GetIdentResponse()).ErrorCode);
    }

    [Fact]
    public void FirmwareOfUnknownType_IsRejected()
    {
        using var provider = CreateServices();
        var factory = provider.GetRequiredService<IFirmwareParserFactory>();

        // GetFirmwareType's result for these 16 bytes has no parser, so CreateFirmwareParser
        // throws.
        Assert.Throws<FirmwareFormatException>(() => factory.CreateFirmwareParser(FirmwareDataHelpers.GetFirmwareType(new byte[16])));
    }
}
