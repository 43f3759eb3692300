/*
 * Wraps a MemoryCache that can be emptied in one step. Reset builds a fresh cache from the stored
 * options, swaps it in and then disposes the old one. Entry creation, reads and removals go to
 * whichever instance is current at the time of the call.
 */
using System;
using Microsoft.Extensions.Caching.Memory;

namespace Selvelix.Common.Caching;

public class ClearableMemoryCache : IClearableMemoryCache
{
    private readonly MemoryCacheOptions _cacheOptions;
    private IMemoryCache _memoryCache;
    private bool _isDisposed;

    public ClearableMemoryCache()
        : this(new MemoryCacheOptions()) { }

    public ClearableMemoryCache(MemoryCacheOptions cacheOptions)
    {
        _cacheOptions = cacheOptions;
        _memoryCache = new MemoryCache(_cacheOptions);
    }

    public ICacheEntry CreateEntry(object key)
    {
        return _memoryCache.CreateEntry(key);
    }

    public bool TryGetValue(object key, out object value)
    {
        return _memoryCache.TryGetValue(key, out value);
    }

    public void Remove(object key)
    {
        _memoryCache.Remove(key);
    }

    public void Reset()
    {
        // The new instance is assigned before the old one is disposed, so the field is not left
        // pointing at a disposed cache.
        IMemoryCache oldCacheInstance = _memoryCache;
        _memoryCache = new MemoryCache(_cacheOptions);
        oldCacheInstance?.Dispose();
    }

    public void Dispose() //implement IDisposable
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The _isDisposed guard makes a second Dispose call do nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (_isDisposed)
            return;

        if (disposing)
        {
            _memoryCache.Dispose();
        }

        _isDisposed = true;
    }
}
