namespace Selvelix.Common.AppConfiguration;
/// <summary>
/// Members have no explicit values, so changing their order changes the stored numbers.
/// </summary>
public enum EnvironmentType
{
    /// <summary>
    /// The developer machine
    /// </summary>
    DeveloperMachine,
    /// <summary>
    /// The develop
    /// </summary>
    Develop,
    /// <summary>
    /// The staging
    /// </summary>
    Staging,
    /// <summary>
    /// The production
    /// </summary>
    Production
}
