/*
 * Extends the database endpoint element with a required viewName attribute, so one element names
 * both a connection string and a view.
 */
using System.Configuration;

namespace Selvelix.Common.AppConfiguration;

public sealed class DatabaseViewEndpointConfigurationElement : DatabaseEndpointConfigurationElement
{
    [ConfigurationProperty("viewName", DefaultValue = "", IsRequired = true)]
    public string ViewName
    {
        get { return this.Get<string>(); }
        set { this.Set(value); }
    }
}
