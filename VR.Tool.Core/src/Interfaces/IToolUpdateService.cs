/*
 * Checks for a newer tool version, downloads it with size callback, progress and cancellation, and
 * runs the update; NewToolInformation holds the new version's DTO.
 */
using VR.Tool.Core.Dtos;

namespace VR.Tool.Core.Interfaces;

public interface IToolUpdateService
{
    NewToolResponseDto NewToolInformation { get; }
    Task<bool> IsNewerToolVersionAvailableAsync();
    void RunUpdate();
    Task UpdateToolAsync(Action<long> downloadSizeCallback, IProgress<int> downloadProgress, CancellationToken cancellationToken);
}
