/*
 * Bundles the environment, clock and application information providers into one object, so
 * consumers can take a single dependency; it stores the instances as given and adds no behavior.
 */
namespace Selvelix.Common.Providers;

public class CommonAggregateProvider : ICommonAggregateProvider
{
    public CommonAggregateProvider(IEnvironmentProvider environmentProvider, IDateTimeProvider dateTimeProvider, IApplicationInformationProvider applicationInformationProvider)
    {
        EnvironmentProvider = environmentProvider;
        DateTimeProvider = dateTimeProvider;
        ApplicationInformationProvider = applicationInformationProvider;
    }

    public IEnvironmentProvider EnvironmentProvider { get; }

    public IDateTimeProvider DateTimeProvider { get; }

    public IApplicationInformationProvider ApplicationInformationProvider { get; }
}
