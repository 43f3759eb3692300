/*
 * Firmware bytes come from a file or a download, and ParseFirmware turns a byte array into the
 * Firmware that UpgradeFirmwareAsync needs, so parsing sits between loading and upgrading. The
 * upgrade reports int progress and can be cancelled. Restore and the released MR firmware query
 * are separate.
 */
using VR.Tool.Core.Dtos;
using VR.Tool.Core.Models;
using VR.Tool.Device.Models;
using VR.Tool.Device.Models.Device;

namespace VR.Tool.Core.Interfaces;

public interface IFirmwareService
{
    Task<byte[]> LoadFirmwareFromFileAsync(string filename, CancellationToken cancellationToken);
    Task<NewFirmwareInfo> GetNewFirmwareInfoAsync(FirmwareVersion currentFirmwareVersion, string hardwareId);
    Task DownloadFirmwareAsync(NewFirmwareInfo firmwareInfo, FirmwareVersion currentFirmwareVersion, string hardwareId, string fileName, Action<int> updateProgressAction, CancellationToken cancellationToken);
    Firmware ParseFirmware(byte[] data);
    Task UpgradeFirmwareAsync(Firmware firmware, IProgress<int> progress, CancellationToken cancellationToken);
    Task RestoreFirmwareAsync();
    Task<AllMrFirmwaresResponse> GetReleasedFirmwareAsync();
}
