/*
 * Holds the environment name as a string that callers can read and set.
 */
namespace Selvelix.Common.Providers;
public interface IEnvironmentProvider
{
    string EnvironmentName { get; set; }
}
