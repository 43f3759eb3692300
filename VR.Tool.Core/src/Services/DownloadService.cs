/*
 * Downloads files and JSON documents through an injected HttpClient whose base address comes from
 * the address provider, so relative URIs resolve against it. When the client is registered as a
 * typed client, it also carries the token authentication handler.
 */
using Selvelix.Common;
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using VR.Tool.Core.Extensions;
using VR.Tool.Core.Interfaces;
using VR.Tool.Core.Providers;

namespace VR.Tool.Core.Services;

public class DownloadService : IDownloadService
{
    private readonly HttpClient _httpClient;

    public DownloadService(HttpClient httpClient, IAddressProvider addressProvider)
    {
        _httpClient = httpClient;
        _httpClient.BaseAddress = addressProvider.DownloadServiceUri;
    }

    public async Task DownloadFileAsync(Uri downloadUrl, string filePath, Action<long> downloadSizeCallback, IProgress<int> downloadProgress, CancellationToken cancellationToken)
    {
        // ResponseHeadersRead returns as soon as the headers arrive, so the size callback fires
        // before the body streams into the file in chunks rather than after it is buffered in
        // memory.
        using var response = await _httpClient.GetAsync(downloadUrl, HttpCompletionOption.ResponseHeadersRead);
        response.EnsureSuccessStatusCode();

        // A response without a Content-Length header is reported as 0 bytes, so a size of zero
        // means the total is unknown or the file is empty.
        var totalBytesToDownload = response.Content.Headers.ContentLength ?? 0;
        downloadSizeCallback(totalBytesToDownload);

        using var contentStream = await response.Content.ReadAsStreamAsync();
        // Create truncates, so a shorter download over an existing larger file leaves none of
        // its old trailing bytes.
        using var fileStream = File.Create(filePath);
        // The progress sink receives per-chunk byte counts, not a running total.
        await contentStream.CopyStreamAsync(fileStream, downloadProgress, cancellationToken);
    }
    /// <summary>
    /// Deserializes the JSON body into T, and Guard rejects a null result, such as the body "null",
    /// so callers never receive null.
    /// </summary>
    public async Task<T> FetchDownloadDataAsync<T>(Uri downloadUrl) where T : class
    {
        var result = await _httpClient.GetFromJsonAsync<T>(downloadUrl);
        Guard.IsNotNull<T>(result);
        return result;
    }
}
