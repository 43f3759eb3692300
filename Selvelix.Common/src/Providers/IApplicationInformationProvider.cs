/*
 * Exposes application metadata: name, product, both kinds of version, and a build timestamp that
 * may be null.
 */
namespace Selvelix.Common.Providers;
public interface IApplicationInformationProvider
{
    DateTime? BuildTimeStamp { get; }
    string ApplicationName { get; }
    string Product { get; }
    string SemanticVersion { get; }
    Version Version { get; }
}
