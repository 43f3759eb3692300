namespace Selvelix.Common.SimpleQueuedMessageWorker;

/// <summary>
/// Marks a message that a message worker queue carries.
/// </summary>
public interface IQueueMessage
{
}
