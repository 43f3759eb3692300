using System.Runtime.CompilerServices;

namespace Selvelix.Common;

/// <summary>
/// Argument and state checks. Each check throws when it fails and hands the checked value back when it
/// passes, so it can stand inside an expression.
/// </summary>
public static class Guard
{
    /// <summary>
    /// Checks an argument; a null value throws ArgumentNullException.
    /// </summary>
    public static T IsNotNull<T>([NotNull] T? value, string? message = null,
        [CallerArgumentExpression(nameof(value))] string? paramName = null)
    {
        return value ?? throw new ArgumentNullException(paramName, message ?? $"'{paramName}' cannot be null.");
    }

    /// <summary>
    /// Checks a value of the current state (a field, a result); a null value throws InvalidOperationException.
    /// </summary>
    public static T IsNotNullInContext<T>([NotNull] T? value,
        [CallerArgumentExpression(nameof(value))] string? name = null)
    {
        return value ?? throw new InvalidOperationException($"'{name}' cannot be null in this context.");
    }

    public static T IsNotNullInContext<T>([NotNull] T? value,
        [CallerArgumentExpression(nameof(value))] string? name = null) where T : struct
    {
        return value ?? throw new InvalidOperationException($"'{name}' cannot be null in this context.");
    }

    public static string IsNotNullOrEmpty([NotNull] string? value, string? message = null,
        [CallerArgumentExpression(nameof(value))] string? paramName = null)
    {
        IsNotNull(value, message, paramName);
        return value.Length > 0 ? value : throw new ArgumentException(message ?? $"'{paramName}' cannot be empty.", paramName);
    }

    public static void IsTrue(bool condition, string? message = null,
        [CallerArgumentExpression(nameof(condition))] string? paramName = null)
    {
        if (!condition)
        {
            throw new ArgumentException(message ?? $"'{paramName}' must be true.", paramName);
        }
    }

    public static T IsEqual<T>(T value, T expected, string? paramName = null, string? valueName = null, string? expectedName = null)
    {
        if (!EqualityComparer<T>.Default.Equals(value, expected))
        {
            throw new ArgumentException($"'{valueName ?? "value"}' ({value}) must equal '{expectedName ?? "expected"}' ({expected}).", paramName);
        }

        return value;
    }
}
