/*
 * Holds the ClaimsPrincipal given at construction, which may be null, and exposes it read-only as
 * User.
 */
using System.Security.Claims;

namespace Selvelix.Common.Security
{
    public sealed class ClaimsPrincipalProvider : IClaimsPrincipalProvider
    {
        public ClaimsPrincipalProvider(ClaimsPrincipal? user)
        {
            User = user;
        }

        public ClaimsPrincipal? User { get; }
    }
}
