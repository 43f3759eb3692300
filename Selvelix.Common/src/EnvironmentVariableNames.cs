/*
 * Holds environment variable names. Because of nameof, each value equals the constant's own name.
 */
namespace Selvelix.Common;
public static class EnvironmentVariableNames
{
    public const string ASPNETCORE_ENVIRONMENT = nameof(ASPNETCORE_ENVIRONMENT);
}
