/*
 * Combines a file name with the directory that AssemblyHelper reports for the entry assembly.
 */
using System.IO;

namespace Selvelix.Common.Helpers;

public static class PathHelper
{
    public static string CreateAbsolutePathInExecutableDirectory(string fileName)
    {
        return Path.Combine(AssemblyHelper.GetEntryAssemblyDirectory(), fileName);
    }
}
