/*
 * Contract whose Generate call returns a generated instance of T.
 */
namespace Selvelix.Common.Fakers;
public interface IFaker<T>
{
    T Generate();
}
