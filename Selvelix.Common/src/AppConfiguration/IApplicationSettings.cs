namespace Selvelix.Common.AppConfiguration;
/// <summary>
/// Every app settings should be inherited from this interface
/// </summary>
public interface IApplicationSettings
{
    /// <summary>
    /// Gets the environment type.
    /// </summary>
    /// <value>The environment.</value>
    /// <seealso cref="EnvironmentType"/>
    EnvironmentType Environment { get; }
    /// <summary>
    /// Gets a value indicating whether this instance is developer machine.
    /// </summary>
    /// <value><c>true</c> if this instance is developer machine; otherwise, <c>false</c>.</value>
    bool IsDeveloperMachine { get; }
    /// <summary>
    /// Gets a value indicating whether this instance is development.
    /// </summary>
    /// <value><c>true</c> if this instance is development; otherwise, <c>false</c>.</value>
    bool IsDevelop { get; }
    /// <summary>
    /// Gets a value indicating whether this instance is production.
    /// </summary>
    /// <value><c>true</c> if this instance is production; otherwise, <c>false</c>.</value>
    bool IsProduction { get; }
    /// <summary>
    /// Gets a value indicating whether this instance is staging.
    /// </summary>
    /// <value><c>true</c> if this instance is staging; otherwise, <c>false</c>.</value>
    bool IsStaging { get; }
}
