using System;
using System.Configuration;
using System.IO;

namespace Selvelix.Common.Helpers;

/// <summary>
///     Functions in this class throws FileNotFoundException, ConfigurationErrorsException and Exception if the required
///     values are not found
/// </summary>
public static class ConfigHelper
{
    public const string CurrentDirectoryPath = ".";
    public const string DefaultConfigFileName = "App.Environment.config";
    public const string EnvironmentConfigurationSectionName = "environmentConfigurationSection";

    private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

    /// <summary>
    ///     This method loads the defined config section from the executing assembly's directory
    /// </summary>
    /// Throws FileNotFoundException, ConfigurationErrorsException and Exception if the required values are not found
    public static TConfigurationSection Load<TConfigurationSection>(string relativePath = CurrentDirectoryPath,
        string sectionNameInAppConfig = EnvironmentConfigurationSectionName)
        where TConfigurationSection : ConfigurationSection
    {
        // Uses the fixed file name "App.Environment.config"; only the directory offset and section
        // name can vary here.
        return LoadFile<TConfigurationSection>(DefaultConfigFileName, relativePath, sectionNameInAppConfig);
    }

    /// Throws FileNotFoundException, ConfigurationErrorsException and Exception if the required values are not found
    public static TConfigurationSection LoadFile<TConfigurationSection>(string configFileName, string relativePath)
        where TConfigurationSection : ConfigurationSection
    {
        return LoadFile<TConfigurationSection>(configFileName, relativePath,
            EnvironmentConfigurationSectionName);
    }

    /// <summary>
    ///     This method loads config section from Executing Assembly's directory
    /// </summary>
    /// Throws FileNotFoundException, ConfigurationErrorsException and Exception if the required values are not found
    public static TConfigurationSection LoadFile<TConfigurationSection>(string configFileName, string relativePath,
        string sectionNameInAppConfig) where TConfigurationSection : ConfigurationSection
    {
        // Resolves against the entry assembly's directory, not the process working directory, so
        // "." means the folder of the started executable.
        var assemblyDirectory = AssemblyHelper.GetEntryAssemblyDirectory();
        return LoadFromDirectory<TConfigurationSection>(assemblyDirectory, relativePath, configFileName,
            sectionNameInAppConfig);
    }

    /// <summary>
    ///     This method loads the defined config section at the given path
    ///     <param name="directory">The path the of the directory where both the specified config exist</param>
    /// </summary>
    /// Throws FileNotFoundException, ConfigurationErrorsException and Exception if the required values are not found
    /// Default configFileName is "App.Environment.config" Default sectionNameInAppConfig is "environmentConfigurationSection"
    public static TConfigurationSection LoadFromDirectory<TConfigurationSection>(string directory,
        string relativePath = CurrentDirectoryPath, string configFileName = DefaultConfigFileName,
        string sectionNameInAppConfig = EnvironmentConfigurationSectionName) where TConfigurationSection : ConfigurationSection
    {
        // If relativePath is already rooted, Path.Combine discards directory and uses relativePath
        // alone.
        var absolutePath = Path.Combine(directory, relativePath);
        return LoadFromDirectory<TConfigurationSection>(configFileName, absolutePath, sectionNameInAppConfig);
    }

    /// <summary>
    ///     This method loads the defined config section at the given path
    ///     <param name="absolutePath">The path the of the directory where both the specified config exists</param>
    /// </summary>
    /// Throws FileNotFoundException, ConfigurationErrorsException and Exception if the required values are not found
    public static TConfigurationSection LoadFromDirectory<TConfigurationSection>(string configFileName,
        string absolutePath,
        string sectionNameInAppConfig) where TConfigurationSection : ConfigurationSection
    {
        _logger.Debug("configPath = " + absolutePath);
        var configFilePath = Path.Combine(absolutePath,
            configFileName);

        var configMap = new ExeConfigurationFileMap
        {
            ExeConfigFilename = configFilePath
        };
        // OpenMappedExeConfiguration does not throw for a missing file; it returns a configuration
        // with HasFile false, which is why the check below is needed.
        var configuration = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);

        if (!configuration.HasFile)
        {
            // Only the bare file name is reported, not the full path; the directory is in the
            // debug log above.
            throw new FileNotFoundException(configFileName);
        }

        // A section registered under a different type throws InvalidCastException here rather than
        // the ConfigurationErrorsException below.
        var section = (TConfigurationSection)configuration.GetSection(sectionNameInAppConfig);
        if (section == null)
        {
            throw new ConfigurationErrorsException("Unable to get section with name " + sectionNameInAppConfig + "!");
        }

        return section ?? throw new Exception();
    }
}
