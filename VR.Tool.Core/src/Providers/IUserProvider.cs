/*
 * Exposes the claims principal provider and a check for whether the user holds any permission.
 */
using Selvelix.Common.Security;

namespace VR.Tool.Core.Providers;

public interface IUserProvider
{
    IClaimsPrincipalProvider ClaimsPrincipalProvider { get; }

    bool HasAnyPermission();
}
