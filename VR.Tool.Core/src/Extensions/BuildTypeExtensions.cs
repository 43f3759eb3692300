/*
 * Maps the three BuildType values to lowercase strings, so Stable gives "stable"; any other value,
 * such as an undefined cast integer, throws InvalidOperationException.
 */
using VR.Tool.Core.Enums;

namespace VR.Tool.Core.Extensions
{
    public static class BuildTypeExtensions
    {
        public static string GetUriString(this BuildType buildType)
        {
            var uriString = buildType switch
            {
                BuildType.Devel => "devel",
                BuildType.Master => "master",
                BuildType.Stable => "stable",
                _ => throw new InvalidOperationException($"Unknown build  type {buildType}")
            };

            return uriString;
        }
    }
}
