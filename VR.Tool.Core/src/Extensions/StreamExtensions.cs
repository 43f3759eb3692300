/*
 * Copies one stream into another through a buffer rented from the shared array pool, and reports
 * each chunk's byte count to an optional progress sink until the source reports end of stream.
 */
using System;
using System.Buffers;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace VR.Tool.Core.Extensions;

internal static class StreamExtensions
{
    public static async Task CopyStreamAsync(this Stream source, Stream destination, IProgress<int>? downloadProgress, CancellationToken cancellationToken)
    {
        const int bufferSize = 1024 * 4;
        // Rent may hand back an array longer than 4096 bytes, and ReadAsync fills up to the whole
        // array, so a single chunk can be larger than bufferSize.
        byte[] buffer = ArrayPool<byte>.Shared.Rent(bufferSize);
        try
        {
            int bytesRead;
            while ((bytesRead = await source.ReadAsync(buffer, cancellationToken).ConfigureAwait(false)) != 0)
            {
                await destination.WriteAsync(buffer.AsMemory(0, bytesRead), cancellationToken).ConfigureAwait(false);
                // Reports the size of this chunk only, not a running total, so a listener must add
                // the values up; for example, reads of 4096, 4096 and 100 bytes arrive as those
                // three numbers.
                downloadProgress?.Report(bytesRead);
            }
        }
        finally
        {
            // The array is returned in finally, so it goes back to the pool even when a read or
            // write throws or the token cancels the copy.
            ArrayPool<byte>.Shared.Return(buffer);
        }
    }
}
