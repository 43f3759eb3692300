using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using VR.Tool.Core.Constants;
using VR.Tool.Core.Dtos;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Extensions;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Mappings;
using VR.Tool.Core.Models;
using VR.Tool.Device.Services;

namespace VR.Tool.Core.Services.Firmware;

/// <summary>
/// The MR camera module's counterpart of FirmwareService: asks the download server for newer and
/// released MR firmware, downloads a build and checks a file's MR firmware header.
/// </summary>
public class MrFirmwareService : IMrFirmwareService
{
    private static readonly BuildType _firmwareBuildType = BuildType.Stable;
    private static readonly string _type = "release";
    private readonly IDownloadService _downloadService;
    private readonly IMrFirmwareParser _mrFirmwareParser;

    public MrFirmwareService(IDownloadService downloadService, IMrFirmwareParser mrFirmwareParser)
    {
        _downloadService = downloadService;
        _mrFirmwareParser = mrFirmwareParser;
    }

    public async Task DownloadFirmwareAsync(int firmwareId, string fileName, Action<int> updateProgressAction, CancellationToken cancellationToken)
    {
        var requestUri = new Uri($"{DownloadServerConstants.MrFirmwareDownload}/{firmwareId}", UriKind.Relative);

        // As in FirmwareService: the progress values are byte increments added up against the
        // size that the content-size callback gives.
        double fileSize = 0;
        double downloadedSize = 0;
        await _downloadService.DownloadFileAsync(
            requestUri,
            fileName,
            contentSize => fileSize = contentSize,
            new Progress<int>(currentProgress =>
            {
                downloadedSize += currentProgress;
                updateProgressAction.Invoke((int)Math.Round(downloadedSize / fileSize * 100));
            }),
            cancellationToken);
    }

    public async Task<NewFirmwareInfo> GetNewFirmwareInfoAsync(string hardwareId = null, string currentFwVersion = null)
    {
        var requestUri = new Uri(
            $"{DownloadServerConstants.NewerMrFirmware}/{hardwareId}/{currentFwVersion}/{_firmwareBuildType.GetUriString()}-{_type}",
            UriKind.Relative);
        return (await _downloadService.FetchDownloadDataAsync<NewFirmwareResponseDto>(requestUri)).ToNewFirmwareInfo();
    }

    public async Task<AllMrFirmwaresResponse> GetMrFirmwaresAsync()
    {
        var requestUri = new Uri(DownloadServerConstants.AllMrModuleFirmware, UriKind.Relative);
        var firmwares = await _downloadService
            .FetchDownloadDataAsync<IDictionary<string, NewFirmwareResponseDto[]>>(requestUri);

        return new AllMrFirmwaresResponse
        {
            Branches = firmwares
        };
    }

    /// <summary>
    /// Throws when the file holds no valid MR firmware header.
    /// </summary>
    public void ValidateFirmware(string filePath)
    {
        _mrFirmwareParser.Parse(File.ReadAllBytes(filePath));
    }
}
