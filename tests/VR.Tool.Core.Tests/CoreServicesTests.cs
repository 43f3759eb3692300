/*
 * Integration tests that wire the core services for either headset family onto a simulated
 * headset, then drive devices, registers, the config and registry bridge, import and export,
 * firmware upgrade, hub checks, wizard memory and graphics driver grading through them. Build
 * assembles the container, OpenAsync initializes the device and waits until it reports opened, and
 * WaitForAsync polls for state that the services update in the background. ErrorLog copies every
 * logged exception into _loggedErrors, so a test can also assert on failures that surface only in
 * the log.
 */
using System.Collections.Concurrent;
using System.IO.Hashing;
using System.Text;
using HubChecker;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Moq;
using RegistrySource = SelmeVik.RegistrySource;
using Selvelix.Common.Extensions;
using Selvelix.Common.Providers;
using VR.Tool.Common.Providers;
using VR.Tool.Core.Dorranix.Models.Device;
using VR.Tool.Core.Dorranix.Providers;
using VR.Tool.Core.Elletor.Models.Device;
using VR.Tool.Core.Elletor.Providers;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Exceptions;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Models;
using VR.Tool.Core.Models.Registers;
using VR.Tool.Core.Providers;
using VR.Tool.Core.Services;
using VR.Tool.Core.Services.Registers;
using VR.Tool.Core.Settings;
using VR.Tool.Device.Enums;
using VR.Tool.Device.Exceptions;
using VR.Tool.Device.Interfaces;
using VR.Tool.Device.Mocking;
using VR.Tool.Device.Providers;
using VR.Tool.Device.Services.Firmware;
using VR.Tool.Device.Services.Firmware.Parsers;
using VR.Tool.Extensions.DependencyInjection;
using Xunit;

namespace VR.Tool.Core.Tests;

public class CoreServicesTests
{
    /// <summary>
    /// Filled by ErrorLog from every logger that the provider built in Build creates. xUnit makes a
    /// new class instance for each test, so each test starts with an empty queue.
    /// </summary>
    private readonly ConcurrentQueue<Exception> _loggedErrors = new();

    /// <summary>
    /// Joins the core services as Startup and its family configuration do, on DevelopmentStartup's
    /// simulated headset and the SelmeVik stand-in.
    /// </summary>
    private IServiceProvider Build(HeadsetType headsetType)
    {
        var services = new ServiceCollection();
        // Routes all logging through ErrorLog; DorranixFactoryRejectsSimulatedHeadsetHardwareId
        // relies on this to see an exception that is never thrown back to the test.
        services.AddLogging(logging => logging.AddProvider(new ErrorLog(_loggedErrors)));
        services.RegisterDateTimeProvider();
        services.AddSingleton(new ApplicationSettings(ApplicationModeType.Full, headsetType));
        services.AddSingleton(Mock.Of<IPopupWindowProvider>());
        services.AddSingleton<IHeadsetTypeProvider>(new HeadsetTypeProvider(headsetType));
        // Both endpoints are set to localhost; any other member of the mock returns Moq's default.
        services.AddSingleton(Mock.Of<IAddressProvider>(a => a.DownloadServiceUri == new Uri("http://localhost/") && a.AuthenticationTokenProviderUri == new Uri("http://localhost/")));
        services.AddCoreServices(Mock.Of<IConfiguration>());
        // The value factory is picked by family when first resolved, and ActivatorUtilities fills
        // its constructor from the container.
        services.AddSingleton<IDeviceValueFactory>(sp => headsetType == HeadsetType.Elletor
            ? ActivatorUtilities.CreateInstance<ElletorDeviceValueFactory>(sp)
            : ActivatorUtilities.CreateInstance<DorranixDeviceValueFactory>(sp));
        services.AddSingleton<IHubCheckerService, HubCheckerService>();
        if (headsetType == HeadsetType.Elletor)
        {
            services.AddTransient<IHubDefinitionProvider, ElletorHubDefinitionProvider>();
        }
        else
        {
            services.AddTransient<IHubDefinitionProvider, DorranixHubDefinitionProvider>();
            // Only the Dorranix branch adds the extra Dorranix core services.
            services.AddDorranixCoreServices();
        }

        services.AddDummyDeviceManagerFactory();
        // Resetting and adding happen at once, while removal waits one second; Start is fixed when
        // the container is built.
        services.AddSingleton(sp => new SimulatedHeadsetDevice(
            sp.GetRequiredService<ILogger<SimulatedHeadsetDevice>>(),
            sp.GetRequiredService<IDateTimeProvider>(),
            sp.GetRequiredService<IFirmwareParserFactory>(),
            new SimulatedHeadsetDeviceConfiguration
            {
                Start = DateTime.UtcNow, SerialNumber = 1, HasUltraleap = false,
                DelayBeforeReset = TimeSpan.Zero, DelayBeforeRemoval = TimeSpan.FromSeconds(1), DelayBeforeAdding = TimeSpan.Zero
            }));
        return services.BuildServiceProvider();
    }

    /// <summary>
    /// InitializeAsync alone is not taken as proof of opening; the helper also waits for IsOpened
    /// before returning the device.
    /// </summary>
    private static async Task<IDevice> OpenAsync(IServiceProvider serviceProvider)
    {
        var device = serviceProvider.GetRequiredService<IDevice>();
        await device.InitializeAsync();
        await WaitForAsync(() => device.IsOpened);
        return device;
    }

    /// <summary>
    /// The condition is checked before each 50 ms delay, so a condition that already holds returns
    /// at once. After 200 failed checks the assert fails, which is about 10 seconds of waiting.
    /// </summary>
    private static async Task WaitForAsync(Func<bool> condition)
    {
        for (var i = 0; !condition(); i++)
        {
            Assert.True(i < 200, "Timed out.");
            await Task.Delay(50);
        }
    }

    [Fact]
    public async Task DeviceGivesSimulatedHeadsetTypeThroughElletorFactory()
    {
        var device = await OpenAsync(Build(HeadsetType.Elletor));

        // The device type arrives after opening, so it is polled rather than read once.
        await WaitForAsync(() => device.DeviceType.Value == DeviceType.VrRfh1);
        Assert.False(device.IsDorranix);
    }

    [Fact]
    public async Task DorranixFactoryRejectsSimulatedHeadsetHardwareId()
    {
        await OpenAsync(Build(HeadsetType.Dorranix));

        // The rejection of the simulated hardware id reaches the test only as a logged
        // UnknownDeviceTypeException.
        await WaitForAsync(() => _loggedErrors.OfType<UnknownDeviceTypeException>().Any());
    }

    [Fact]
    public async Task DeviceParameterIsReadChangedAndReadBack()
    {
        var device = await OpenAsync(Build(HeadsetType.Elletor));

        // Waits for the first value read from the simulated headset (80) before writing, so the
        // later read of 40 must come from the write.
        await WaitForAsync(() => device.LcdBrightness.Value == 80);
        device.LcdBrightness.Value = 40;
        await WaitForAsync(() => device.LcdBrightness.Value == 40);
    }

    [Fact]
    public async Task RegisterIsWrittenToConfigMasterAndReportsChange()
    {
        var serviceProvider = Build(HeadsetType.Elletor);
        var register = serviceProvider.GetRequiredService<IRegisters>().Debug.InitGfxHotfix;
        var changed = new TaskCompletionSource();
        // TrySetResult keeps a second ValueChanged from throwing.
        register.ValueChanged += (_, _) => changed.TrySetResult();

        // Writing the negation makes sure the value really changes, whatever it started as.
        var written = !register.Value;

        register.Value = written;

        await changed.Task.WaitAsync(TimeSpan.FromSeconds(10));
        var configManager = serviceProvider.GetRequiredService<IServiceBridgeInterfacesProvider>().GetConfigManager();
        // The config master holds the boolean as the lowercase text "true" or "false".
        Assert.Equal((written, written ? "true" : "false"), (register.Value, configManager.Get("/Debug/initGfxHotfix")));
    }

    [Fact]
    public void StringArrayKeepsCommasQuotesAndBackslashesThroughConfigMaster()
    {
        var registers = Build(HeadsetType.Elletor).GetRequiredService<IRegisterCommunicationService>();
        // A backslash path, a comma, embedded quotes and an empty entry cover the characters a
        // plain join and split would lose or merge.
        string[] written = [@"C:\Tools\run.exe", "ctrl,alt", "say \"hi\"", ""];

        registers.SetValue("/HwButton/execPath", written);

        Assert.Equal(written, registers.GetValue<string[]>("/HwButton/execPath"));
    }

    [Fact]
    public async Task DeviceParameterAnnouncesItsResetWhenTheHeadsetCloses()
    {
        var serviceProvider = Build(HeadsetType.Elletor);
        var device = await OpenAsync(serviceProvider);
        await WaitForAsync(() => device.LcdResolution.Value != null && device.LcdBrightness.Value == 80);
        // One completion source per parameter, so both resets must be announced.
        var changed = new[] { new TaskCompletionSource(), new TaskCompletionSource() };
        device.LcdResolution.ValueChanged += (_, _) => changed[0].TrySetResult();
        device.LcdBrightness.ValueChanged += (_, _) => changed[1].TrySetResult();

        // Removal closes the headset after the one-second DelayBeforeRemoval set in Build.
        await serviceProvider.GetRequiredService<SimulatedHeadsetDevice>().RemoveWithDelayAsync();

        await Task.WhenAll(changed.Select(c => c.Task)).WaitAsync(TimeSpan.FromSeconds(10));
        // On close, resolution falls back to null and brightness to 0.
        Assert.Equal((null, 0), (device.LcdResolution.Value, device.LcdBrightness.Value));
    }

    [Fact]
    public async Task SystemCommandLandsInRuntimeAndStatusChangeIsReported()
    {
        var serviceProvider = Build(HeadsetType.Elletor);
        var systemService = serviceProvider.GetRequiredService<ISystemService>();
        var registry = serviceProvider.GetRequiredService<IServiceBridgeInterfacesProvider>().GetRegistry();
        var vrViewRunning = new TaskCompletionSource<bool>();
        systemService.VrViewRunningStatusChanged += (_, e) => vrViewRunning.TrySetResult(e.IsRunning);

        // ResetPosition should leave a command with a timestamp under resetCalibration in the
        // Runtime source.
        systemService.ResetPosition();
        // Plays the runtime's part: the service should read this visible status and raise
        // VrViewRunningStatusChanged with IsRunning true.
        registry.Set(RegistrySource.Runtime, "/system/graphics/vrView/status/show", "{\"timestamp\":1,\"visible\":true}");

        Assert.Contains("timestamp", registry.Get(RegistrySource.Runtime, "/system/tracking/command/resetCalibration"));
        Assert.True(await vrViewRunning.Task.WaitAsync(TimeSpan.FromSeconds(10)));
        Assert.True(await systemService.GetVrViewStatusAsync());
    }

    [Fact]
    public async Task SettingsExportImportRoundTrip()
    {
        var importExportService = Build(HeadsetType.Elletor).GetRequiredService<IImportExportService>();
        // The GUID folder does not exist yet, so the export has to create it for the test to pass.
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "settings.json");
        var settings = new Dictionary<string, double> { ["/Rendering/gamma"] = 1.2, ["/Rendering/contrast"] = 0.8 };

        await importExportService.ExportAsync(path, settings);

        Assert.Equal(settings, await importExportService.ImportAsync<Dictionary<string, double>>(path));
    }

    [Fact]
    public async Task FirmwareFileIsLoadedParsedAndUpgradedOntoSimulatedHeadset()
    {
        var serviceProvider = Build(HeadsetType.Elletor);
        await OpenAsync(serviceProvider);
        var firmwareService = serviceProvider.GetRequiredService<IFirmwareService>();
        var path = Path.GetTempFileName();
        // A version 1 image with major version 7 and 700 payload bytes.
        await File.WriteAllBytesAsync(path, CreateFirmwareV1(major: 7, payloadLength: 700));
        var progress = new ProgressReports();

        var firmware = firmwareService.ParseFirmware(await firmwareService.LoadFirmwareFromFileAsync(path, default));
        await firmwareService.UpgradeFirmwareAsync(firmware, progress, default);

        // Progress must be reported exactly as 0, 50 and 100, in that order.
        Assert.Equal(new[] { 0, 50, 100 }, progress);
        var simulatedHeadset = serviceProvider.GetRequiredService<SimulatedHeadsetDevice>();
        // The simulated headset takes on the new version asynchronously.
        await WaitForAsync(() => simulatedHeadset.VersionInfo.Firmware.Major == 7);
    }

    [Fact]
    public void FirmwareOfUnknownFormatIsRejected()
    {
        var firmwareService = Build(HeadsetType.Elletor).GetRequiredService<IFirmwareService>();

        // Sixty-four zero bytes match no parser, so ParseFirmware throws.
        Assert.Throws<CorruptedFirmwareFileException>(() => firmwareService.ParseFirmware(new byte[64]));
    }

    [Fact]
    public void HubCheckReportsHeldHubsAgainstFamilyDefinitions()
    {
        // ConnectedHubs is static and is set before the checker runs: one hub with pid 17 and two
        // with pid 18, all with speed 3.
        HubChecker.HubChecker.ConnectedHubs =
        [
            new HubDetail { vid = 14174, pid = 17, speed = 3 },
            new HubDetail { vid = 14174, pid = 18, speed = 3 },
            new HubDetail { vid = 14174, pid = 18, speed = 3 },
        ];

        var results = Build(HeadsetType.Dorranix).GetRequiredService<IHubCheckerService>().CheckHubDetails();

        // Results follow the Dorranix definitions, pids 17 to 20. Pid 17 is seen once, so count 1
        // and speed 3 read as HighSpeed; pid 18 is seen twice and reports Unknown; 19 and 20 are
        // absent, so they have count 0 and Unknown.
        Assert.Equal(new[] { 17, 18, 19, 20 }, results.Select(r => r.Pid));
        Assert.Equal(new[] { 1, 2, 0, 0 }, results.Select(r => r.Count));
        Assert.Equal(new[] { HubSpeed.HighSpeed, HubSpeed.Unknown, HubSpeed.Unknown, HubSpeed.Unknown }, results.Select(r => r.Speed));
        Assert.Equal(HubSpeed.TwoFiftySix, results[0].RequiredSpeed);
    }

    [Fact]
    public void DeviceTypeIsRememberedAsHavingPassedWizard()
    {
        var service = Build(HeadsetType.Elletor).GetRequiredService<IDeviceTypePassedWizardService>();
        // Clears the stored list in memory. Reload drops unsaved values and rereads stored ones,
        // so the assertions hold only if the service saved its change.
        Properties.Settings.Default.ConnectedDevices = null;

        service.SetDeviceTypePassedWizard(DeviceType.VrRfh1);
        Properties.Settings.Default.Reload();

        Assert.True(service.WasDeviceAlreadyConnected(DeviceType.VrRfh1));
        Assert.False(service.WasDeviceAlreadyConnected(DeviceType.VrAio1));
    }

    [Theory]
    [InlineData("31.0.15.6603", GraphicDriverState.OK)]
    [InlineData("32.0.15.7016", GraphicDriverState.NotVerified)]
    [InlineData("31.0.15.5222", GraphicDriverState.NotRecommended)]
    [InlineData("6.14.10.3800", GraphicDriverState.NotSupported)]
    public void GraphicsDriverStateFollowsFamilyThresholds(string driverVersion, GraphicDriverState expected)
    {
        // Only the driver version varies, and the four values cover each driver state for a card
        // typed Supported.
        var card = new GraphicsCard("NVIDIA GeForce RTX 3080", driverVersion, 5);

        Assert.Equal((GraphicCardType.Supported, expected), (card.Type, card.GetDriverState()));
    }

    private static byte[] CreateFirmwareV1(byte major, int payloadLength)
    {
        // A 136-byte header followed by the payload. The magic sits at 0 and 132, the payload
        // length at 128, the major version at 16, the date text at 68, and the CRC32 of the
        // payload at 12. With 700 payload bytes the image is 836 bytes, and the CRC covers bytes
        // 136 to 835.
        var data = new byte[136 + payloadLength];
        BitConverter.TryWriteBytes(data.AsSpan(0), FirmwareParserV1.Magic);
        BitConverter.TryWriteBytes(data.AsSpan(132), FirmwareParserV1.Magic);
        BitConverter.TryWriteBytes(data.AsSpan(128), (uint)payloadLength);
        data[16] = major;
        Encoding.ASCII.GetBytes("2024-05-01").CopyTo(data, 68);
        BitConverter.TryWriteBytes(data.AsSpan(12), Crc32.HashToUInt32(data.AsSpan(136)));
        return data;
    }

    /// <summary>
    /// Keeps reported values in order, so the test can compare them as a list.
    /// </summary>
    private sealed class ProgressReports : List<int>, IProgress<int>
    {
        public void Report(int value) => Add(value);
    }

    /// <summary>
    /// Serves as both provider and logger, returning itself for every category. It records only the
    /// exceptions and ignores messages and levels.
    /// </summary>
    private sealed class ErrorLog(ConcurrentQueue<Exception> errors) : ILoggerProvider, ILogger
    {
        public ILogger CreateLogger(string categoryName) => this;
        /// <summary>
        /// Scopes are not tracked.
        /// </summary>
        public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;
        public bool IsEnabled(LogLevel logLevel) => true;
        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
        {
            if (exception is not null) errors.Enqueue(exception);
        }
        public void Dispose() { }
    }
}
