/*
 * Holds the environment fixed at construction and derives one flag per listed EnvironmentType
 * member, so at most one flag is true, and none if Environment holds any other value.
 */
namespace Selvelix.Common.AppConfiguration;

public abstract class ApplicationSettingsBase : IApplicationSettings
{
    protected ApplicationSettingsBase(EnvironmentType environment)
    {
        Environment = environment;
    }

    public EnvironmentType Environment { get; }

    public bool IsDeveloperMachine => Environment == EnvironmentType.DeveloperMachine;

    public bool IsDevelop => Environment == EnvironmentType.Develop;

    public bool IsStaging => Environment == EnvironmentType.Staging;

    public bool IsProduction => Environment == EnvironmentType.Production;
}
