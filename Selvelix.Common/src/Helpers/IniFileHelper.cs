/*
 * Reads and writes INI-style files as a map from section name to a map of keys and values.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Selvelix.Common.Helpers;

/// <summary>
///     The structure is:
///     [SectionName]
///     Key = value
///     If we have a line with ; at the begining, then the line is marked as comment
/// </summary>
public static class IniFileHelper
{
    public static Dictionary<string, Dictionary<string, string?>> Read(string iniFilePath)
    {
        var text = File.ReadAllText(iniFilePath);
        // Lines are split on \n and trimmed, which also strips the \r of CRLF endings. Blank lines
        // are dropped, and lines starting with ';' are skipped below.
        var lines = text.Split(new[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries)
            .Where(t => !string.IsNullOrWhiteSpace(t)).Select(t => t.Trim()).ToArray();

        var resultInitData = new Dictionary<string, Dictionary<string, string?>>();

        Dictionary<string, string?>? sectionData = null;
        foreach (var line in lines)
        {
            if (line.StartsWith(";", System.StringComparison.Ordinal))
            {
                continue;
            }

            if (line.StartsWith("[", System.StringComparison.Ordinal) &&
                line.EndsWith("]", System.StringComparison.Ordinal))
            {
                // The name is the text between the leading '[' and the last ']', so "[Main]" gives
                // "Main". A repeated header replaces the earlier section with a fresh, empty
                // dictionary.
                var sectionName = line.Substring(1, line.LastIndexOf("]", System.StringComparison.Ordinal) - 1);
                resultInitData[sectionName] = new Dictionary<string, string?>();
                sectionData = resultInitData[sectionName];
                continue;
            }

            // Key lines that come before any section header are ignored.
            if (sectionData == null)
            {
                continue;
            }

            // The line is split at the first '=', so "url = a=b" gives key "url" and value "a=b".
            // A line with no '=' stores the whole line as a key with a null value. A repeated key
            // overwrites the earlier value.
            var index = line.IndexOf("=", System.StringComparison.Ordinal);
            if (index == -1)
            {
                sectionData[line] = null;
            }
            else
            {
                sectionData[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
            }
        }

        return resultInitData;
    }

    /// <summary>
    /// Writes each section as "[name]" followed by key=value lines, with no spaces around '='.
    /// File.CreateText overwrites any existing file at the path.
    /// </summary>
    public static void Write(Dictionary<string, Dictionary<string, string>> initData, string iniFilePath)
    {
        Guard.IsNotNull(initData, null, nameof(initData));
        Guard.IsNotNull(iniFilePath, null, nameof(iniFilePath));

        using var writer = File.CreateText(iniFilePath);
        foreach (var section in initData)
        {
            writer.WriteLine("[{0}]", section.Key);
            foreach (var element in section.Value)
            {
                writer.WriteLine("{0}={1}", element.Key, element.Value);
            }
        }
    }
}
