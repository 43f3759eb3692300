/*
 * Describes one difference: a property name and its two values, A and B.
 */
namespace Selvelix.Common.Helpers;
public interface IDiff
{
    object A { get; }
    object B { get; }
    string PropertyName { get; }
}
