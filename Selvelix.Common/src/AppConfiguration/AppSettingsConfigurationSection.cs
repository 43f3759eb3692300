/*
 * Maps the appConfigRelativePath attribute of a configuration section to a string property through
 * the base class name-keyed helpers.
 */
using System.Configuration;

namespace Selvelix.Common.AppConfiguration;

public class AppSettingsConfigurationSection : ConfigurationSectionBase
{
    [ConfigurationProperty("appConfigRelativePath")]
    public string AppConfigRelativePath
    {
        get { return this.Get<string>(); }
        set { this.Set(value); }
    }
}
