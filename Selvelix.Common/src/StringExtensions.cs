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

    /// <summary>
    /// The index of the n-th (from 1) occurrence of the value, or -1 when there are fewer.
    /// </summary>
    public static int NthIndexOf(this string text, string value, int n)
    {
        var index = -1;
        for (var i = 0; i < n; i++)
        {
            index = text.IndexOf(value, index + 1, StringComparison.Ordinal);
            if (index < 0)
            {
                return -1;
            }
        }

        return index;
    }
}
