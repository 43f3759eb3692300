/*
 * Configuration element carrying a required connectionString attribute, defaulting to empty, read
 * and written through the base helpers.
 */
using System.Configuration;

namespace Selvelix.Common.AppConfiguration;

public class DatabaseEndpointConfigurationElement : ConfigurationElementBase
{
    [ConfigurationProperty("connectionString", DefaultValue = "", IsRequired = true)]
    public string ConnectionString
    {
        get { return this.Get<string>(); }
        set { this.Set(value); }
    }
}
