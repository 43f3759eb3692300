/*
 * Merges the Data entries of several exceptions and unwraps nested aggregate exceptions.
 */
using System;
using System.Collections.Generic;
using Selvelix.Common.Extensions;

namespace Selvelix.Common.Helpers;

public static class ExceptionHelper
{
    /// <summary>
    /// Values that share a key across exceptions are collected into one list in argument order. For
    /// example, two exceptions that both carry "Id" give "Id" → [first value, second value]. Keys
    /// match by their own equality.
    /// </summary>
    public static Dictionary<object, List<object>> GetExceptionsData(params Exception[] exceptions)
    {
        var result = new Dictionary<object, List<object>>();
        foreach (var exception in exceptions)
        {
            // Fill the dictionary <key, values>
            foreach (var dataKey in exception.Data.Keys)
            {
                if (!result.TryGetValue(dataKey, out var values))
                {
                    result[dataKey] = values = new List<object>();
                }

                values.Add(exception.Data[dataKey]!);
            }
        }

        return result;
    }

    /// <summary>
    /// Steps through InnerException, which for an AggregateException is its first inner exception.
    /// It stops at the first exception that is not an aggregate, or at an aggregate with no inner
    /// exception, which is then returned.
    /// </summary>
    public static Exception? GetInnermostException(AggregateException exception)
    {
        var innerException = exception as Exception;

        while (innerException is AggregateException && innerException.InnerException != null)
        {
            innerException = innerException.InnerException;
        }

        return innerException;
    }
}
