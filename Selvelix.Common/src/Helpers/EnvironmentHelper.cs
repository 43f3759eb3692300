/*
 * Copies the process environment variables into a string-keyed dictionary whose key comparison
 * follows the platform's case rules.
 */
using System;
using System.Collections.Generic;

namespace Selvelix.Common.Helpers;

public static class EnvironmentHelper
{
    public static Dictionary<string, string> ReadAllEnvironmentVariables()
    {
        // On Unix and macOS, names compare case-sensitively, so PATH and Path stay separate keys.
        // Elsewhere, names compare ignoring case, and Add throws if two names differ only by case.
        bool isUnix = Environment.OSVersion.Platform == PlatformID.Unix ||
                      Environment.OSVersion.Platform == PlatformID.MacOSX;

        var envVarDictionary = Environment.GetEnvironmentVariables();
        var stringDictionary = new Dictionary<string, string>(envVarDictionary.Count,
            isUnix ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase);
        // The enumerator is disposed in the finally block only if it implements IDisposable.
        var enumerator = envVarDictionary.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                var entry = enumerator.Entry;
                stringDictionary.Add((string)entry.Key, (string)entry.Value!);
            }

            return stringDictionary;
        }
        finally
        {
            (enumerator as IDisposable)?.Dispose();
        }
    }
}
