namespace Selvelix.Common.Threading.Tasks;

/// <summary>
/// An awaiter whose wait ends when <see cref="ContinueAsync"/> is called, and not before the given
/// duration has passed.
/// </summary>
public sealed class ManualAwaiter : IAwaiter, IDisposable
{
    private readonly TaskCompletionSource _continued = new(TaskCreationOptions.RunContinuationsAsynchronously);

    public async Task WaitAsync(TimeSpan duration, CancellationToken token = default)
    {
        await Task.WhenAll(_continued.Task.WaitAsync(token), Task.Delay(duration, token));
    }

    public Task ContinueAsync()
    {
        _continued.TrySetResult();
        return Task.CompletedTask;
    }

    public void Dispose()
    {
        _continued.TrySetCanceled();
    }
}
