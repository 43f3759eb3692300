namespace Selvelix.Common.Caching;
/// <summary>
/// Adds a way to clear every entry at once to the standard memory cache contract.
/// </summary>
public interface IClearableMemoryCache : IMemoryCache
{
    /// <summary>
    /// Clear all cache entries.
    /// </summary>
    void Reset();
}
