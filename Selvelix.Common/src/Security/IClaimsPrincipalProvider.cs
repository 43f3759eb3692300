/*
 * Supplies a user as a ClaimsPrincipal through a single read-only property.
 */
namespace Selvelix.Common.Security;
public interface IClaimsPrincipalProvider
{
    ClaimsPrincipal User { get; }
}
