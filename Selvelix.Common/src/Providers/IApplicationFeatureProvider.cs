/*
 * Resolves features by type. A true result from TryGetFeature guarantees a non-null feature.
 */
namespace Selvelix.Common.Providers;
public interface IApplicationFeatureProvider
{
    TFeature GetFeature<TFeature>();
    bool TryGetFeature<TFeature>([NotNullWhen(true)] out TFeature? feature);
}
