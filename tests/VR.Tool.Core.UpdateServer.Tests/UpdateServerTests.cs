using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Selvelix.Common.Extensions;
using UpdateServer;
using VR.Tool.Core.Elletor.Providers;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Providers;
using VR.Tool.Core.Services;
using VR.Tool.Core.Services.Firmware;
using VR.Tool.Core.Settings;
using VR.Tool.Device.Enums;
using VR.Tool.Device.Models;
using VR.Tool.Device.Providers;
using VR.Tool.Device.Services.Firmware.Parsers;
using VR.Tool.Extensions.DependencyInjection;
using Xunit;

namespace VR.Tool.Core.UpdateServer.Tests;

/// <summary>
/// The update services as AddCoreServices joins them and Startup's Elletor configuration addresses them,
/// against the update server stand-in on a free loopback port.
/// </summary>
public sealed class UpdateServerTests : IDisposable
{
    /// <summary>
    /// Release names are built from the core assembly's own version, so the tests follow whatever
    /// version the build stamps.
    /// </summary>
    private static readonly Version CurrentToolVersion = typeof(ToolUpdateService).Assembly.GetName().Version!;
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets a separate folder.
    /// </summary>
    private readonly string _folder = Directory.CreateTempSubdirectory().FullName;
    private readonly List<DownloadServer> _servers = [];

    public void Dispose()
    {
        _servers.ForEach(server => server.Dispose());
        Directory.Delete(_folder, true);
    }

    private DownloadServer Start()
    {
        // Port 0 lets the operating system pick a free port. The listener is stopped right away so
        // that DownloadServer can bind that port itself.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        _servers.Add(new DownloadServer(_folder, port));
        return _servers[^1];
    }

    private IServiceProvider Build(DownloadServer downloadServer)
    {
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["AddressProviderElletor:DownloadServiceUri"] = downloadServer.Uri + "elletor/",
            ["AddressProviderElletor:AuthenticationTokenProviderUri"] = downloadServer.Uri + "elletor/",
        }).Build();
        var services = new ServiceCollection();
        services.AddSingleton<IConfiguration>(configuration);
        services.RegisterDateTimeProvider();
        services.AddSingleton(new ApplicationSettings(ApplicationModeType.Online, HeadsetType.Elletor));
        services.AddSingleton<IHeadsetTypeProvider>(new HeadsetTypeProvider(HeadsetType.Elletor));
        services.AddCoreServices(configuration);
        // This is registered after AddCoreServices, so any earlier IAddressProvider registration
        // loses out. GetRequiredService resolves the last registration.
        services.AddTransient<IAddressProvider, AddressProviderElletor>();
        return services.BuildServiceProvider();
    }

    private void AddRelease(string path, byte[] content)
    {
        path = Path.Combine(_folder, path);
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllBytes(path, content);
    }

    [Fact]
    public async Task NewerToolIsDetectedAndDownloadedWithProgress()
    {
        var newer = new Version(CurrentToolVersion.Major, CurrentToolVersion.Minor, CurrentToolVersion.Build, CurrentToolVersion.Revision + 1);
        var installer = new byte[10_000];
        Random.Shared.NextBytes(installer);
        // The current version's file holds a one-byte placeholder, since only the newer installer
        // is downloaded and compared.
        AddRelease($"tool/{CurrentToolVersion}.exe", [1]);
        AddRelease($"tool/{newer}.exe", installer);
        // The notes are HTML-encoded on the server; the service is expected to decode "&amp;" to
        // "&".
        AddRelease($"tool/{newer}.exe.notes", Encoding.UTF8.GetBytes("Faster &amp; safer"));
        var toolUpdateService = Build(Start()).GetRequiredService<IToolUpdateService>();
        long size = 0;
        var progress = new ProgressSum();

        Assert.True(await toolUpdateService.IsNewerToolVersionAvailableAsync());
        Assert.Equal((newer.ToString(), "Faster & safer"), (toolUpdateService.NewToolInformation!.Version, toolUpdateService.NewToolInformation.ReleaseNotes));
        // The first callback receives the total length. The progress values add up to the same
        // 10,000 bytes, because each report carries one chunk's size.
        await toolUpdateService.UpdateToolAsync(length => size = length, progress, default);

        Assert.Equal(installer, File.ReadAllBytes(Path.Combine(Path.GetTempPath(), "VR-Tool", $"vr-tool-{newer}.exe")));
        Assert.Equal((installer.Length, installer.Length), (size, progress.Sum));
    }

    [Fact]
    public async Task NoNewerToolWhenFolderHoldsCurrentVersion()
    {
        AddRelease($"tool/{CurrentToolVersion}.exe", [1]);

        Assert.False(await Build(Start()).GetRequiredService<IToolUpdateService>().IsNewerToolVersionAvailableAsync());
    }

    [Fact]
    public async Task NewerFirmwareIsReadDownloadedAndParsed()
    {
        AddRelease("firmware/stable/AB/1.0.0.5.bin", CreateFirmwareV1(5));
        AddRelease("firmware/stable/AB/1.0.0.7.bin", CreateFirmwareV1(7));
        AddRelease("firmware/stable/CD/1.0.0.9.bin", CreateFirmwareV1(9));
        AddRelease("firmware/devel/AB/1.0.0.8.bin", CreateFirmwareV1(8));
        var firmwareService = Build(Start()).GetRequiredService<IFirmwareService>();
        var current = new FirmwareVersion("1.0.0.5", "", "stable", null);
        var fileName = Path.GetTempFileName();

        var newFirmwareInfo = (await firmwareService.GetNewFirmwareInfoAsync(current, "AB"))!;
        await firmwareService.DownloadFirmwareAsync(newFirmwareInfo, current, "AB", fileName, _ => { }, default);
        var firmware = firmwareService.ParseFirmware(await firmwareService.LoadFirmwareFromFileAsync(fileName, default));

        Assert.Equal(("1.0.0.7", "stable"), (newFirmwareInfo.Version!.VersionNumber, newFirmwareInfo.Version.BuildType));
        // The Revision read back from the file is the build byte that CreateFirmwareV1 wrote, so
        // the right file was downloaded.
        Assert.Equal(7, firmware.Version.Revision);
        // Once the newest stable release is current, the service still returns an info object, but
        // its Version is null.
        Assert.Null((await firmwareService.GetNewFirmwareInfoAsync(newFirmwareInfo.Version, "AB"))!.Version);
    }

    [Fact]
    public async Task MrFirmwareIsListedAndDownloaded()
    {
        var image = new byte[64];
        image[16] = 2;
        image[19] = 1;
        AddRelease("mr-firmware/stable/MR1/2.0.0.1.bin", image);
        AddRelease("mr-firmware/devel/MR1/2.1.0.0.bin", [1]);
        var mrFirmwareService = Build(Start()).GetRequiredService<IMrFirmwareService>();
        var fileName = Path.GetTempFileName();

        var firmwares = await mrFirmwareService.GetMrFirmwaresAsync();
        // Branches is keyed by the branch folder names, and each branch here holds exactly one
        // release.
        var stable = Assert.Single(firmwares.Branches["stable"]);
        await mrFirmwareService.DownloadFirmwareAsync(stable.Id!.Value, fileName, _ => { }, default);

        Assert.Equal(("2.0.0.1", "2.1.0.0"), (stable.Version, Assert.Single(firmwares.Branches["devel"]).Version));
        Assert.Equal(image, File.ReadAllBytes(fileName));
        // ValidateFirmware returning without throwing is the check here.
        mrFirmwareService.ValidateFirmware(fileName);
    }

    [Fact]
    public async Task MrFirmwareDownloadFailsForReleaseMissingOnServer()
    {
        AddRelease("mr-firmware/stable/MR1/2.0.0.1.bin", new byte[64]);
        var mrFirmwareService = Build(Start()).GetRequiredService<IMrFirmwareService>();

        // No release on the server answers to Id 2, and the download surfaces the failed request
        // as HttpRequestException.
        await Assert.ThrowsAsync<HttpRequestException>(() => mrFirmwareService.DownloadFirmwareAsync(2, Path.GetTempFileName(), _ => { }, default));
    }

    /// <summary>
    /// Builds a V1 image: a 136-byte header followed by a 400-byte zero body. The magic sits at
    /// offsets 0 and 132, the body length at 128 and a date string at 68. Byte 19 carries the build
    /// number, which the parser reports as Revision. The CRC-32 of the body alone goes at offset
    /// 12.
    /// </summary>
    private static byte[] CreateFirmwareV1(byte build)
    {
        var data = new byte[136 + 400];
        BitConverter.TryWriteBytes(data.AsSpan(0), FirmwareParserV1.Magic);
        BitConverter.TryWriteBytes(data.AsSpan(132), FirmwareParserV1.Magic);
        BitConverter.TryWriteBytes(data.AsSpan(128), 400u);
        data[16] = 1;
        data[19] = build;
        Encoding.ASCII.GetBytes("2024-05-01").CopyTo(data, 68);
        BitConverter.TryWriteBytes(data.AsSpan(12), System.IO.Hashing.Crc32.HashToUInt32(data.AsSpan(136)));
        return data;
    }

    /// <summary>
    /// Adds up every reported chunk size so the total can be compared with the file length.
    /// </summary>
    private sealed class ProgressSum : IProgress<int>
    {
        public long Sum { get; private set; }
        public void Report(int value) => Sum += value;
    }
}
