/*
 * Counts requests in two ways: a running total, and a list of request timestamps kept in the
 * memory cache under the key "RequestsCounterCacheName". Add appends a timestamp and prunes old
 * ones. GetRequests counts the entries that the comparator calls younger than the given age. Both
 * methods use the list under one lock.
 */
using Microsoft.Extensions.Caching.Memory;
using Selvelix.Common.Comparators;
using Selvelix.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selvelix.Common.Providers;

public class RequestCounterProvider : IRequestCounterProvider
{
    private const string RequestsCounterCacheName = nameof(RequestsCounterCacheName);

    private readonly IDateTimeProvider _dateTimeProvider;
    private readonly DateTimeComparator _dateTimeComparator;
    private readonly IMemoryCache _memoryCache;
    /// <summary>
    /// Entries older than this are dropped only when Add runs, so GetRequests with a longer age can
    /// still count them until the next Add.
    /// </summary>
    private readonly TimeSpan _maximumAge = TimeSpan.FromDays(1);
    private object _syncRoot = new object();

    public RequestCounterProvider(IDateTimeProvider dateTimeProvider, DateTimeComparator dateTimeComparator, IMemoryCache memoryCache)
    {
        _dateTimeProvider = dateTimeProvider;
        _dateTimeComparator = dateTimeComparator;
        _memoryCache = memoryCache;
    }

    public int TotalRequestsCount { get; private set; }

    public void Add()
    {
        TotalRequestsCount += 1;

        lock (_syncRoot)
        {
            if (!_memoryCache.TryGetValue(RequestsCounterCacheName, out List<RequestInfo>? cachedRequests) || cachedRequests == null)
            {
                cachedRequests = new List<RequestInfo>();

                // The list is stored by reference and then changed in place; MaxValue means no
                // time-based expiry, and if the cache evicts the entry, counting restarts with an
                // empty list.
                _memoryCache.Set(RequestsCounterCacheName, cachedRequests, DateTimeOffset.MaxValue);
            }

            var counter = new RequestInfo();
            counter.DateTime = _dateTimeProvider.Now;

            cachedRequests.Add(counter);

            // ToArray copies the matches first, because removing from a List while enumerating it
            // throws.
            foreach (var requestInfo in cachedRequests.Where(cr => _dateTimeComparator.IsOlderThan(cr.DateTime, _maximumAge)).ToArray())
            {
                cachedRequests.Remove(requestInfo);
            }
        }
    }

    public int GetRequests(TimeSpan maximumAge)
    {
        lock (_syncRoot)
        {
            if (!_memoryCache.TryGetValue(RequestsCounterCacheName, out List<RequestInfo>? cachedRequests) || cachedRequests == null)
            {
                return 0;
            }

            return cachedRequests.Where(r => _dateTimeComparator.IsYoungerThan(r.DateTime, maximumAge)).Count();
        }
    }
}
