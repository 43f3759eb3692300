/*
 * Coordinates firmware work for a device. It asks a download server for released or newer
 * firmware, downloads an image to a file with percentage progress, and reads and parses firmware
 * bytes. It then sends a parsed image to the device in fixed-size chunks. Server paths are built
 * from constants, the device's hardware id and current version, and this application's assembly
 * version and build type. Parsing picks a parser by the detected firmware type, and restoring asks
 * the device to restore firmware and then resets it.
 */
using VR.Tool.Core.Constants;
using VR.Tool.Core.Dtos;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Extensions;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Mappings;
using VR.Tool.Core.Models;
using VR.Tool.Device.Exceptions;
using VR.Tool.Device.Helpers;
using VR.Tool.Device.Interfaces;
using VR.Tool.Device.Models.Device;
using VR.Tool.Device.Services.Firmware;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace VR.Tool.Core.Services.Firmware;

public class FirmwareService : IFirmwareService
{
    /// <summary>
    /// Chunk size in bytes for UpgradeFirmwareAsync; the image is split into pieces of this length,
    /// with a shorter last piece.
    /// </summary>
    private const int FirmwareSequenceArrayLength = 336;
    private static readonly BuildType _firmwareBuildType = BuildType.Stable;
    private static readonly BuildType _applicationBuildType = BuildType.Stable;
    /// <summary>
    /// Assembly version of the running code, sent in the download path together with the
    /// application build type.
    /// </summary>
    private static readonly Version _applicationVersion = Assembly.GetExecutingAssembly().GetName().Version!;
    private static readonly string _type = "release";
    private readonly IDeviceCommunicationService _deviceCommunicationService;
    private readonly IFirmwareParserFactory _firmwareParserFactory;
    private readonly IDownloadService _downloadService;

    public FirmwareService(IDeviceCommunicationService deviceCommunicationService,
        IFirmwareParserFactory firmwareParserFactory, IDownloadService downloadService)
    {
        _deviceCommunicationService = deviceCommunicationService;
        _firmwareParserFactory = firmwareParserFactory;
        _downloadService = downloadService;
    }

    public async Task<byte[]> LoadFirmwareFromFileAsync(string filename, CancellationToken cancellationToken)
    {
        // Reads the whole file through ReadFirmwareDataAsync; the returned bytes are what
        // ParseFirmware takes.
        return await Task.FromResult(await ReadFirmwareDataAsync(filename));
    }

    public async Task<AllMrFirmwaresResponse> GetReleasedFirmwareAsync()
    {
        // The response maps a string key to arrays of firmware entries and is exposed unchanged as
        // Branches.
        var requestUri = new Uri("all-firmware/3", UriKind.Relative);
        var releasedFirmwares = await _downloadService
            .FetchDownloadDataAsync<IDictionary<string, NewFirmwareResponseDto[]>>(requestUri);

        return new AllMrFirmwaresResponse
        {
            Branches = releasedFirmwares!
        };
    }
    
    public async Task<NewFirmwareInfo?> GetNewFirmwareInfoAsync(
        Tool.Device.Models.FirmwareVersion currentFirmwareVersion, 
        string hardwareId)
    {
        // Path is NewerFirmware/hardwareId/currentVersion/ followed by the firmware build type's
        // URI string and "-release".
        var requestUri = new Uri(
            $"{DownloadServerConstants.NewerFirmware}/{hardwareId}/{currentFirmwareVersion.VersionNumber}/{_firmwareBuildType.GetUriString()}-{_type}",
            UriKind.Relative);
        return (await _downloadService.FetchDownloadDataAsync<NewFirmwareResponseDto>(requestUri)).ToNewFirmwareInfo();
    }

    public async Task DownloadFirmwareAsync(
        NewFirmwareInfo firmwareInfo, 
        Tool.Device.Models.FirmwareVersion currentFirmwareVersion, 
        string hardwareId, 
        string fileName, 
        Action<int> updateProgressAction, 
        CancellationToken cancellationToken)
    {
        // Path carries the firmware id, the application version and build type, the device's
        // current version and build type, and the hardware id.
        var requestUri = new Uri(
            $"{DownloadServerConstants.FirmwareDownload}/{firmwareInfo.FirmwareId}/{_applicationVersion}-{_applicationBuildType.GetUriString()}/{currentFirmwareVersion.VersionNumber}-{currentFirmwareVersion.BuildType}/{hardwareId}",
            UriKind.Relative);

        // Both lambdas below capture these: the size callback stores the content length, and each
        // progress report adds to the running total.
        double fileSize = 0;
        double downloadedSize = 0;
        await _downloadService.DownloadFileAsync(
            requestUri,
            fileName,
            (contentSize) => fileSize = contentSize,
            new Progress<int>(currentProgress =>
            {
                downloadedSize += currentProgress;
                // Percentage of the stored size, e.g. 512 bytes received of 2048 reports 25.
                updateProgressAction.Invoke((int) Math.Round((downloadedSize / fileSize * 100))); 
                
            }),
            cancellationToken);
    }

    public Tool.Device.Models.Device.Firmware ParseFirmware(byte[] data)
    {
        // Type is detected from the bytes themselves; Unknown stops here before any parser is
        // created.
        var type = FirmwareDataHelpers.GetFirmwareType(data);

        if (type == FirmwareType.Unknown)
        {
            throw new CorruptedFirmwareFileException("Invalid firmware file format.");
        }


        var parser = _firmwareParserFactory.CreateFirmwareParser(type);
        return parser.Parse(data);
    }

    public async Task UpgradeFirmwareAsync(
        Tool.Device.Models.Device.Firmware firmware, 
        IProgress<int> progress,
        CancellationToken cancellationToken)
    {
        // Chunk count rounds up: a 1000-byte image gives 3 chunks of 336, 336 and 328 bytes.
        var seqLen = (int)Math.Ceiling(firmware.Data.Length / (double)FirmwareSequenceArrayLength);

        for (var i = 0; i < seqLen; i++)
        {
            // Checked before each chunk, so cancellation stops between chunks, never during a
            // send.
            cancellationToken.ThrowIfCancellationRequested();

            // Copy current firmware sequence data
            var dataIndex = i * FirmwareSequenceArrayLength;
            var sequenceLength = Math.Min(FirmwareSequenceArrayLength, firmware.Data.Length - dataIndex);
            var sequenceData = new byte[sequenceLength];
            Array.Copy(firmware.Data, dataIndex, sequenceData, 0, sequenceLength);
            
            // Each chunk is awaited before the next and carries its index and the total count.
            await _deviceCommunicationService.SendFirmwareChunkAsync(i, seqLen, sequenceData);
            
            // Progress runs from 0 to 100 across chunk indices; with 3 chunks it reports 0, 50 and
            // 100.
            var p = (double)i / (seqLen - 1) * 100;
            progress.Report((int) Math.Round(p));
        }
        
    }

    public async Task RestoreFirmwareAsync()
    {
        // Reset follows restore, so the device is reset only after the restore call completes.
        await _deviceCommunicationService.RestoreFirmwareAsync();
        await _deviceCommunicationService.ResetHeadsetAsync();
    }
    async Task<byte[]> ReadFirmwareDataAsync(string filename)
    {
        await using var fileStream = new System.IO.FileStream(filename,
            System.IO.FileMode.Open, System.IO.FileAccess.Read);

        // The buffer is sized to the file length and requested in a single ReadAsync call.
        var buffer = new byte[fileStream.Length];
        await fileStream.ReadAsync(buffer, 0, buffer.Length);
        
        return await Task.FromResult(buffer);
    }
}
