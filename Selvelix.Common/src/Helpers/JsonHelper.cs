/*
 * Re-indents JSON text by parsing it with Json.NET's JToken, and falls back to the input when the
 * text cannot be parsed.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Selvelix.Common.Helpers;

public static class JsonHelper
{
    public static string Prettify(string json) =>
        TryPrettify(json, out var formattedJson) ? formattedJson : json;

    /// <summary>
    /// Any exception from parsing makes this return false, with formattedJson left null. Prettify
    /// then returns the original string unchanged.
    /// </summary>
    public static bool TryPrettify(string json, out string? formattedJson)
    {
        var success = false;
        formattedJson = null;
        try
        {
            formattedJson = JToken.Parse(json).ToString();
            success = true;
        }
        catch (Exception)
        {
            // ignore exceptions
        }

        return success;
    }
}
