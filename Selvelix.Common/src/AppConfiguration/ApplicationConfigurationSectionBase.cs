/*
 * Base for application configuration sections, adding a required environment attribute that
 * defaults to DeveloperMachine and is stored through the name-keyed Get/Set helpers.
 */
using System.Configuration;

namespace Selvelix.Common.AppConfiguration;

public abstract class ApplicationConfigurationSectionBase : ConfigurationSectionBase
{
    [ConfigurationProperty(
        "environment",
        DefaultValue = EnvironmentType.DeveloperMachine,
        IsRequired = true)]
    public EnvironmentType Environment
    {
        get { return this.Get<EnvironmentType>(); }

        set { this.Set(value); }
    }
}
