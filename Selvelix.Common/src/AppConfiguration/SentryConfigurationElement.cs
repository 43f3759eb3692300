/*
 * Configuration element holding a required dsn string, defaulting to empty, through the base
 * Get/Set helpers.
 */
using System.Configuration;

namespace Selvelix.Common.AppConfiguration;

public sealed class SentryConfigurationElement : ConfigurationElementBase
{
    [ConfigurationProperty("dsn", DefaultValue = "", IsRequired = true)]
    public string Dsn
    {
        get { return this.Get<string>(); }
        set { this.Set(value); }
    }
}
