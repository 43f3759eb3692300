/*
 * Reflection helpers that find the entry assembly, its file path and directory, read informational
 * versions and embedded text resources, and read a link timestamp from an assembly file's header
 * bytes. The entry-assembly members build on each other: GetEntryAssemblyDirectory calls
 * GetEntryAssemblyPath, which calls GetEntryAssembly, which delegates to EntryAssemblyAttribute.
 * GetResource wraps GetResourceStream, and the public GetLinkerTimestampUtc passes the assembly's
 * Location to the private overload that reads the file.
 */
using Selvelix.Common.Attributes;
using System;
using System.IO;
using System.Reflection;

namespace Selvelix.Common.Helpers;

public static class AssemblyHelper
{
    public static Assembly GetEntryAssembly()
    {
        return EntryAssemblyAttribute.GetEntryAssembly();
    }

    public static string? GetEntryAssemblyPath()
    {
        // CodeBase is a URI string; when it is null this method returns null, and
        // GetEntryAssemblyDirectory then throws.
        var codeBase = GetEntryAssembly().GetName().CodeBase;

        if (codeBase is null)
        {
            return default;
        }

        // LocalPath turns a file URI into an operating-system path and unescapes characters such
        // as %20.
        var uri = new Uri(codeBase);

        return uri.LocalPath;
    }

    public static string GetEntryAssemblyDirectory()
    {
        var entryAssemblyPath = GetEntryAssemblyPath();
        // Path.GetDirectoryName yields null for a null path or a root path, so both cases end in
        // an IOException instead of a null result.
        var entryAssemblyDirectory = Path.GetDirectoryName(entryAssemblyPath)
            ?? throw new IOException($"Invalid an assembly directory: '{entryAssemblyPath}'.");

        return entryAssemblyDirectory;
    }

    public static string? GetSemanticVersion<TType>()
    {
        return GetSemanticVersion(typeof(TType));
    }

    public static string? GetSemanticVersion(Type type)
    {
        Guard.IsNotNull(type);

        return type.Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;
    }

    public static string? GetSemanticVersion()
    {
        var assembly = GetEntryAssembly();

        return GetSemanticVersion(assembly);
    }

    public static string GetResource<TType>(string resourceNameIncludingNamespace)
    {
        Guard.IsNotNull(resourceNameIncludingNamespace);

        // An unknown name gives a null stream, which becomes FileNotFoundException; the name must
        // match exactly, namespace prefix included.
        var resourceStream = GetResourceStream<TType>(resourceNameIncludingNamespace) ?? throw new FileNotFoundException($"The specified manifest resource name '{resourceNameIncludingNamespace}' not found.");

        using (StreamReader reader = new StreamReader(resourceStream))
        {
            return reader.ReadToEnd();
        }
    }

    public static Stream? GetResourceStream<TType>(string resourceNameIncludingNamespace)
    {
        Guard.IsNotNull(resourceNameIncludingNamespace);

        // Searches the assembly that declares TType, not the entry assembly.
        return typeof(TType).Assembly.GetManifestResourceStream(resourceNameIncludingNamespace);
    }

    public static DateTime GetLinkerTimestampUtc(Assembly assembly)
    {
        Guard.IsNotNull(assembly);

        return GetLinkerTimestampUtc(assembly.Location);
    }

    internal static string? GetSemanticVersion(Assembly assembly)
    {
        return assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;
    }

    private static DateTime GetLinkerTimestampUtc(string filePath)
    {
        Guard.IsNotNull(filePath);

        var buffer = new byte[2048];

        using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
            stream.Read(buffer, 0, buffer.Length);
        }

        // Only the first 2048 bytes are read; the Int32 at 0x3c is used as a position, and the
        // Int32 eight bytes past it is taken as seconds since the Unix epoch, so a position near
        // or past the buffer end makes BitConverter throw.
        var linkerTimeStampOffset = BitConverter.ToInt32(buffer, 0x3c);
        var secondsSince1970 = BitConverter.ToInt32(buffer, linkerTimeStampOffset + 8);
        var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        return epoch.AddSeconds(secondsSince1970);
    }
}
