/*
 * Reads and writes ASPNET_ENVIRONMENT for the current process; when it is unset, it reads as an
 * empty string rather than a default name.
 */
using System;

namespace Selvelix.Common.Providers;

public sealed class AspNetEnvironmentProvider : IEnvironmentProvider
{
    public const string AspNetEnvironmentVariableName = "ASPNET_ENVIRONMENT";

    public string EnvironmentName
    {
        get => Environment.GetEnvironmentVariable(AspNetEnvironmentVariableName) ?? string.Empty;
        set => Environment.SetEnvironmentVariable(AspNetEnvironmentVariableName, value);
    }
}
