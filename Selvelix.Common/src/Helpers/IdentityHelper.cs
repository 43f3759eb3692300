using System;

namespace Selvelix.Common.Helpers;

public static class IdentityHelper
{
    public const string DomainUsernameSeparator = "\\";

    public static string CreateIdentity(string domain, string username)
    {
        Guard.IsNotNullOrEmpty(domain, null, nameof(domain));
        Guard.IsNotNullOrEmpty(username, null, nameof(username));

        return domain + DomainUsernameSeparator + username;
    }

    /// <summary>
    /// Returns (Username, Domain), checking the backslash form first, so "CORP\alice" gives
    /// ("alice", "CORP"). Empty segments are dropped before the count check, so "\alice" leaves one
    /// part and throws, and "a\b\c" leaves three parts and throws.
    /// </summary>
    public static (string? Username, string? Domain) ParseLogonName(string? logonName)
    {
        if (logonName == null)
        {
            return (null, null);
        }

        if (logonName.Contains(DomainUsernameSeparator))
        {
            var parts = logonName.Split(new[] { DomainUsernameSeparator }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2)
            {
                throw new ArgumentException("Invalid logon name '" + logonName + "'.");
            }

            return (parts[1], parts[0]);
        }

        if (logonName.Contains("@"))
        {
            var parts = logonName.Split(new[] { "@" }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2)
            {
                throw new ArgumentException("Invalid logon name '" + logonName + "'.");
            }

            var domainParts = parts[1].Split(new[] { "." }, StringSplitOptions.None);
            if (domainParts.Length < 2)
            {
                throw new ArgumentException("Invalid logon name '" + logonName + "'.");
            }

            if (string.IsNullOrWhiteSpace(domainParts[0]))
            {
                throw new ArgumentException("Invalid logon name '" + logonName + "'.");
            }

            return (parts[0], domainParts[0]);
        }

        // A name with neither separator is returned whole, with a null domain.
        return (logonName, null);
    }
}
