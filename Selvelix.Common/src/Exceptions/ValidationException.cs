/*
 * BaseException that carries validation errors as field names mapped to arrays of messages; both
 * dictionary constructors build a new dictionary from the caller's data.
 */
namespace Selvelix.Common.Exceptions;

public class ValidationException : BaseException
{
    public IDictionary<string, string[]> Errors { get; } = new Dictionary<string, string[]>();

    public ValidationException(IDictionary<string, string> errors)
    {
        Guard.IsNotNull(errors);
        // Wraps each message in a one-element array, so {Name: required} becomes {Name:
        // [required]}.
        Errors = errors.ToDictionary(e => e.Key, e => new[] { e.Value });
    }

    public ValidationException(IDictionary<string, string[]> errors)
    {
        Guard.IsNotNull(errors);
        // Each array is cloned, so later edits to the caller's arrays leave Errors unchanged.
        Errors = errors.ToDictionary(e => e.Key, e => (string[])e.Value.Clone());
    }

    /// <summary>
    /// The message-only constructors keep the empty dictionary from the initializer.
    /// </summary>
    public ValidationException()
    {
    }

    public ValidationException(string message)
        : base(message)
    {
    }

    public ValidationException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
