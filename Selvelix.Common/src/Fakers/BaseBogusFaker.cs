using Bogus;

namespace Selvelix.Common.Fakers;

/// <summary>
/// Base of the fakers built on Bogus; a derived faker sets its rules on <see cref="Bogus"/>.
/// </summary>
public abstract class BaseBogusFaker<T> : IFaker<T> where T : class
{
    protected Faker<T> Bogus { get; } = new();

    public T Generate()
    {
        return Bogus.Generate();
    }

    protected IEnumerable<TItem> Many<TItem>(IFaker<TItem> faker, int count)
    {
        return Enumerable.Range(0, count).Select(_ => faker.Generate()).ToList();
    }
}
