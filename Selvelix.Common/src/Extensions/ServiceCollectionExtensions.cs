/*
 * Adds the library's providers to a Microsoft dependency-injection container: the date-time and
 * culture providers as singletons, one instance for the container's lifetime, and the management
 * object searcher provider as transient, a new instance on each resolve.
 */
using System.Runtime.Versioning;
using Microsoft.Extensions.DependencyInjection;
using Selvelix.Common.Providers;
using Selvelix.Common.SystemManagement;

namespace Selvelix.Common.Extensions;

public static class ServiceCollectionExtensions
{
    public static void RegisterDateTimeProvider(this IServiceCollection services)
    {
        services.AddSingleton<IDateTimeProvider, DateTimeProvider>();
    }

    public static void RegisterThreadCultureProvider(this IServiceCollection services)
    {
        services.AddSingleton<ICultureProvider, ThreadCultureProvider>();
    }

    /// <summary>
    /// This platform attribute makes analyzers warn when the method is called from code not limited
    /// to Windows.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public static void RegisterTransientManagementObjectSearcherProvider(this IServiceCollection services)
    {
        services.AddTransient<IManagementObjectSearcherProvider, ManagementObjectSearcherProvider>();
    }
}
