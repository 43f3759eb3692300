namespace Selvelix.Common;

public static class StringExtensions
{
    /// <summary>
    /// Removes one pair of double quotes that encloses the text; other text is returned as it is.
    /// </summary>
    public static string Unquote(this string value)
    {
        return value.Length >= 2 && value[0] == '"' && value[^1] == '"' ? value[1..^1] : value;
    }
}
