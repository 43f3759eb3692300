/*
 * Reads the product version from a file's version resource. It returns null when no file exists at
 * the path or when the resource holds no product version.
 */
using System.Diagnostics;

namespace VR.Tool.WpfApp.Helpers;

public static class FileHelpers
{
    public static string? GetProductVersion(string filePath)
    {
        if (!System.IO.File.Exists(filePath))
        {
            return null;
        }

        FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(filePath);
        return fileVersionInfo.ProductVersion;
    }
}
