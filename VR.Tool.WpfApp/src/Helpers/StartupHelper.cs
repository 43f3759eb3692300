/*
 * Chooses and builds the startup object for the current hosting environment. It searches
 * TStartup's assembly for types derived from TStartup whose constructor takes the same parameter
 * types. It prefers the one named after the environment: environment "Development" with TStartup
 * named Startup selects DevelopmentStartup. If none matches, TStartup itself is used.
 */
using System.Reflection;

using Microsoft.Extensions.Hosting;

namespace VR.Tool.WpfApp.Helpers;

internal static class StartupHelper
{
    internal static TStartup CreateStartup<TStartup>(HostBuilderContext hostBuilderContext)
        where TStartup : class
    {
        var defaultStartupType = typeof(TStartup);
        // Single throws unless TStartup has exactly one public constructor.
        var defaultStartupConstructorParameterTypes = defaultStartupType.GetConstructors()
            .Single().GetParameters().Select(p => p.ParameterType).ToArray();
        var eligibleStartupTypes = defaultStartupType.Assembly.GetTypes()
            .Where(t => t != defaultStartupType)
            .Where(t => defaultStartupType.IsAssignableFrom(t))
            .Where(t => t.GetConstructor(defaultStartupConstructorParameterTypes) != null).ToArray();
        var startupType = eligibleStartupTypes
            .SingleOrDefault(t => t.Name == hostBuilderContext.HostingEnvironment.EnvironmentName + defaultStartupType.Name) ?? defaultStartupType;
        Selvelix.Common.Guard.IsNotNull(
            startupType, nameof(startupType), nameof(startupType));

        // The chosen type needs a constructor that accepts the configuration followed by the
        // hosting environment.
        var startup = (TStartup?)Activator.CreateInstance(
            startupType, hostBuilderContext.Configuration, hostBuilderContext.HostingEnvironment);
        Selvelix.Common.Guard.IsNotNull(startup, nameof(startup), nameof(startup));

        return startup;
    }
}
