namespace Selvelix.Common.AppConfiguration;

/// <summary>
/// Plain holder for the path that AppSettingsConfigurationSection reads from XML.
/// </summary>
public class AppSettings
{
    /// <summary>
    /// Gets or sets the path to the configuration file relatively to the service executable.
    /// </summary>
    public string AppConfigRelativePath { get; set; }
}
