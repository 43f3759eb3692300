/*
 * Lists MR firmwares, fetches info on a newer firmware, downloads a chosen firmware to a file and
 * validates a file at a path.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using VR.Tool.Core.Dtos;
using VR.Tool.Core.Models;

namespace VR.Tool.Core.Services.Firmware
{
    public interface IMrFirmwareService
    {
        /// <summary>
        /// Progress reaches updateProgressAction as an int, and the token lets the caller stop the
        /// download.
        /// </summary>
        Task DownloadFirmwareAsync(int firmwareId, string fileName, Action<int> updateProgressAction, CancellationToken cancellationToken);
        /// <summary>
        /// Both arguments default to null, so the method can be called with neither.
        /// </summary>
        Task<NewFirmwareInfo> GetNewFirmwareInfoAsync(string hardwareId = null, string currentFwVersion = null);
        Task<AllMrFirmwaresResponse> GetMrFirmwaresAsync();
        void ValidateFirmware(string filePath);
    }
}
