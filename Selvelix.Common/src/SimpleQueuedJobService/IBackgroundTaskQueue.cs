/*
 * Disposable queue of asynchronous work delegates that take a cancellation token. Producers add
 * items with QueueBackgroundWorkItemAsync, and consumers await DequeueAsync for the next item.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Selvelix.Common.SimpleQueuedJobService;
public interface IBackgroundTaskQueue : IDisposable
{
    ValueTask<Func<CancellationToken, ValueTask>> DequeueAsync(CancellationToken cancellationToken);
    ValueTask QueueBackgroundWorkItemAsync(Func<CancellationToken, ValueTask> workItem, CancellationToken cancellationToken = default);
}
