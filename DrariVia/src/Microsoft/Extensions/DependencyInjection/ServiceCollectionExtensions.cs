/*
 * Registers Client as a transient IClient, so each resolution gets a new Client with its own pipe
 * state.
 */
using DrariVia;

namespace Microsoft.Extensions.DependencyInjection;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection RegisterNamePipesClient(
        this IServiceCollection services)
    {
        services.AddTransient<IClient, Client>();
        return services;
    }
}
