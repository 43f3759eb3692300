/*
 * Reads and writes ASPNETCORE_ENVIRONMENT for the current process and reads "Production" when it
 * is unset; setting null removes the variable, so it reads "Production" again.
 */
using System;

namespace Selvelix.Common.Providers;

public sealed class AspNetCoreEnvironmentProvider : IEnvironmentProvider
{
    public const string DefaultEnvironment = "Production";
    public const string AspNetCoreEnvironmentVariableName = "ASPNETCORE_ENVIRONMENT";

    public string EnvironmentName
    {
        get => Environment.GetEnvironmentVariable(AspNetCoreEnvironmentVariableName) ?? DefaultEnvironment;
        set => Environment.SetEnvironmentVariable(AspNetCoreEnvironmentVariableName, value);
    }
}
