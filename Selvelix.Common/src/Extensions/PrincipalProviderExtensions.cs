using Selvelix.Common.Security;

namespace Selvelix.Common.Extensions;

public static class PrincipalProviderExtensions
{
    /// <summary>
    /// Checks if <paramref name="principalProvider"/> username matches the target <paramref name="username"/>.
    /// </summary>
    /// <param name="principalProvider">The principal provider.</param>
    /// <param name="username">The target username</param>
    public static bool IsUserWithUsername(this IPrincipalProvider principalProvider, string username)
    {
        Guard.IsNotNull(principalProvider);

        // OrdinalIgnoreCase comparison; two null usernames compare equal.
        return string.Compare(principalProvider.Username, username, StringComparison.OrdinalIgnoreCase) == 0;
    }

    /// <summary>
    /// Checks whether <paramref name="principalProvider"/> has username.
    /// </summary>
    /// <param name="principalProvider">The princiapl provider.</param>
    public static bool HasUsername(this IPrincipalProvider principalProvider)
    {
        Guard.IsNotNull(principalProvider);

        // Null, empty or whitespace usernames all count as missing.
        return !string.IsNullOrWhiteSpace(principalProvider.Username);
    }
}
