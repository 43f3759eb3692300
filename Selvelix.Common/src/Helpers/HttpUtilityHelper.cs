/*
 * Builds URL-encoded query strings from name/value pairs. It relies on the collection returned by
 * HttpUtility.ParseQueryString, whose ToString encodes the pairs.
 */
using System.Collections.Generic;
using System.Web;
using Selvelix.Common.Extensions;

namespace Selvelix.Common.Helpers;

public static class HttpUtilityHelper
{
    /// <summary>
    /// Empty is the query string of no parameters, computed once when the type initializes.
    /// </summary>
    public static readonly string Empty = CreateQueryString(new Dictionary<string, object>());

    public static string CreateQueryString(IDictionary<string, object> parameters)
    {
        var query = HttpUtility.ParseQueryString(string.Empty);
        foreach (var parameter in parameters.DefaultIfNull())
        {
            // Each value is written through ToString, so every value must be non-null.
            query.Add(parameter.Key, parameter.Value.ToString());
        }

        return query.ToString();
    }

    public static string CreateQueryString(string name, object value)
    {
        return CreateQueryString(new Dictionary<string, object>
        {
            { name, value }
        });
    }
}
