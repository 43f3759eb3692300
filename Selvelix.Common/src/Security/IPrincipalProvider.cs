/*
 * Extends IPrincipal with identity details: the wrapped principal, name parts such as user name,
 * domain and logon name, and a principal-name builder whose suffix defaults to "local".
 */
using System.Security.Principal;

namespace Selvelix.Common.Security;
public interface IPrincipalProvider : System.Security.Principal.IPrincipal
{
    IPrincipal UserPrincipal { get; }
    string IdentityName { get; }
    bool IsAuthenticated { get; }
    string Username { get; }
    string Domain { get; }
    string LogonName { get; }
    string GetPrincipalName(string suffix = "local");
}
