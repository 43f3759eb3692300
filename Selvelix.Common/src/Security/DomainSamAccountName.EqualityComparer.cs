/*
 * Compares a domain and account name pair to another one, ignoring case under ordinal rules; e.g.
 * CORP/user1 equals corp/USER1, and two nulls compare equal.
 */
using System;

namespace Selvelix.Common.Security
{
    public sealed class DomainSamAccountNameEqualityComparer
    {
        public static bool Equals(string? domain1, string? samAccountName1, string? domain2, string? samAccountName2) =>
            string.Compare(domain1, domain2, StringComparison.OrdinalIgnoreCase) == 0 &&
            string.Compare(samAccountName1, samAccountName2, StringComparison.OrdinalIgnoreCase) == 0;
    }
}
