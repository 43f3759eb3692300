using VR.Tool.Device.Models;

namespace VR.Tool.Device.Extensions;

/// <summary>
/// Helpers for printing and ordering camera module versions by their four numeric parts.
/// </summary>
public static class MrModuleInfoExtensions
{
    /// <summary>
    /// Extension method for <see cref="MrModuleInfo"/> to get string version.
    /// </summary>
    /// <param name="source">Object instance</param>
    /// <returns>Extension method result</returns>
    public static string GetVersionString(this MrModuleInfo source)
    {
        return string.Join(".", new[] { source.VersionMajor, source.VersionMinor, source.VersionBugfix, source.VersionBuild });
    }

    /// <summary>
    /// Extension method for <see cref="MrModuleInfo"/> to compare versions.
    /// </summary>
    /// <param name="first">Object instance</param>
    /// <param name="second">Compared object instance</param>
    /// <returns>Extension method result</returns>
    public static int CompareTo(this MrModuleInfo first, MrModuleInfo second)
    {
        // The part order major, minor, bugfix, build sets precedence: the earlier part decides
        // first.
        var firstVersion = new[]
        {
            first.VersionMajor,
            first.VersionMinor,
            first.VersionBugfix,
            first.VersionBuild
        };

        var secondVersion = new[]
        {
            second.VersionMajor,
            second.VersionMinor,
            second.VersionBugfix,
            second.VersionBuild
        };

        return CompareTo(firstVersion, secondVersion);
    }

    /// <summary>
    /// Compare two version represented as integer arrays
    /// </summary>
    /// <param name="first">Instance</param>
    /// <param name="second">Compared version</param>
    /// <returns>First is higher(1), lower(-1) or equal(0)</returns>
    /// <exception cref="ArgumentException"></exception>
    public static int CompareTo(int[] first, int[] second)
    {
        // Arrays of different length are rejected rather than padded.
        if (first.Length != second.Length)
        {
            throw new ArgumentException("Arrays do not have same number of items.");
        }

        for (var i = 0; i < first.Length; ++i)
        {
            var comparison = first[i].CompareTo(second[i]);
            if (comparison != 0)
            {
                return comparison;
            }
        }

        return 0;
    }
}
