/*
 * Downloads a file with size callback, progress and cancellation; fetches data typed as a
 * reference type.
 */
namespace VR.Tool.Core.Interfaces;

public interface IDownloadService
{
    Task DownloadFileAsync(Uri downloadUrl, string filePath, Action<long> downloadSizeCallback, IProgress<int> downloadProgress, CancellationToken cancellationToken);
    Task<T> FetchDownloadDataAsync<T>(Uri downloadUrl) where T : class;
}
