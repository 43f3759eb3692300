/*
 * Registers ClearableMemoryCache as the IClearableMemoryCache singleton. The first overload lets
 * the container construct it and also adds the standard memory cache services. The second builds
 * one instance up front from options set by the callback, skips the callback when it is null, and
 * does not call AddMemoryCache.
 */
using System;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;

namespace Selvelix.Common.Caching;

public static class ServiceInitializeExtensions
{
    public static IServiceCollection AddClearableMemoryCache(this IServiceCollection services)
    {
        Guard.IsNotNull(services, nameof(services));

        services.AddMemoryCache();
        services.AddSingleton<IClearableMemoryCache, ClearableMemoryCache>();

        return services;
    }

    public static IServiceCollection AddClearableMemoryCache(this IServiceCollection services, Action<MemoryCacheOptions> options)
    {
        Guard.IsNotNull(services, nameof(services));

        var cacheOptions = new MemoryCacheOptions();
        options?.Invoke(cacheOptions);
        services.AddSingleton<IClearableMemoryCache>(new ClearableMemoryCache(cacheOptions));

        return services;
    }
}
