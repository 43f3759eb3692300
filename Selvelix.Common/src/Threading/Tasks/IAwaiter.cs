/*
 * Abstracts a timed asynchronous wait that a token can cancel.
 */
namespace Selvelix.Common.Threading.Tasks;
public interface IAwaiter
{
    Task WaitAsync(TimeSpan duration, CancellationToken token = default);
}
