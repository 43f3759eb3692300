/*
 * Disposable queue of IQueueMessage items that are added and taken asynchronously. Its current
 * size can be null.
 */
namespace Selvelix.Common.SimpleQueuedMessageWorker;
public interface IMessageWorkerQueue<TMessage> : IDisposable
            where TMessage : IQueueMessage
{
    Task<TMessage> DequeueMessageAsync(CancellationToken cancellationToken);
    long? GetQueueCurrentSize();
    Task QueueMessageAsync(TMessage message, CancellationToken cancellationToken = default);
}
