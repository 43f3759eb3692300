namespace Selvelix.Common.Limits;

/// <summary>
/// A limit or other value that the source does not define.
/// </summary>
public class ValueNotDefinedException : Exception
{
    public ValueNotDefinedException(string message) : base(message)
    {
    }
}
