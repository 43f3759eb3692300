/*
 * Try-pattern lookup of a correlation id. The out value is nullable, with no non-null guarantee on
 * true.
 */
namespace Selvelix.Common.Providers;
public interface ICorrelationIdProvider
{
    bool TryGetCorrelationId(out string? correlationId);
}
