/*
 * Bundles the environment, date-time and application information providers into one object.
 */
namespace Selvelix.Common.Providers;
public interface ICommonAggregateProvider
{
    IEnvironmentProvider EnvironmentProvider { get; }
    IDateTimeProvider DateTimeProvider { get; }
    IApplicationInformationProvider ApplicationInformationProvider { get; }
}
