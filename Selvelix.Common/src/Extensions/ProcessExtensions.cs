using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace Selvelix.Common.Extensions;

public static class ProcessExtensions
{
    /// <summary>
    /// Asynchronously wait for the exit of the associated process.
    /// </summary>
    /// <param name="process">The process to be analyzed.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public static Task WaitForExitAsync(this Process process, CancellationToken? cancellationToken = default)
    {
        Guard.IsNotNull(process);

        var tcs = new TaskCompletionSource<object>();
        // Without EnableRaisingEvents the Exited event is never raised and the task would never
        // complete.
        process.EnableRaisingEvents = true;
        // TrySet is used because exit and cancellation can race, and whichever comes second must
        // not throw. A process that has already exited before the handler is attached is
        // detected by checking HasExited after attaching it.
        process.Exited += (_, _) => tcs.TrySetResult(null);
        if (process.HasExited)
            tcs.TrySetResult(null);

        // The registration is never disposed, so the callback stays attached to the token.
        if (cancellationToken.HasValue)
            cancellationToken.Value.Register(() => tcs.TrySetCanceled());

        return tcs.Task;
    }
}
