/*
 * Supplies the culture to treat as current through an injectable abstraction.
 */
namespace Selvelix.Common.Providers;
public interface ICultureProvider
{
    CultureInfo CurrentCulture { get; }
}
