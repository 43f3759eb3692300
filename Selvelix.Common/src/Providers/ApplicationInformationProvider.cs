/*
 * Gathers application facts once, at construction: the given name, the entry assembly's
 * informational version, product and version, and a build timestamp read from a text resource
 * embedded in this library's assembly.
 */
using Selvelix.Common.Helpers;
using System;
using System.Globalization;
using System.Reflection;

namespace Selvelix.Common.Providers;

public sealed class ApplicationInformationProvider : IApplicationInformationProvider
{
    public ApplicationInformationProvider(string applicationName)
    {
        ApplicationName = applicationName;

        var assembly = AssemblyHelper.GetEntryAssembly();

        SemanticVersion = AssemblyHelper.GetSemanticVersion(assembly);
        Product = assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product;
        Version = assembly.GetName().Version;

        var buildTimeStamp = AssemblyHelper.GetResource<ApplicationInformationProvider>("Selvelix.Common.BuildTimeStamp.txt");
        // The trimmed text must be exactly yyyyMMddHHmmss, 14 digits, or FormatException is
        // thrown; a missing resource throws FileNotFoundException first.
        BuildTimeStamp = DateTime.ParseExact(buildTimeStamp.Trim(), "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
    }

    public string ApplicationName { get; }

    public string SemanticVersion { get; }

    public string Product { get; }

    public Version Version { get; }

    public DateTime? BuildTimeStamp { get; }
}
