/*
 * Authorization header value with the Basic scheme, built either from a ready parameter or from a
 * user name and password encoded as Base64 "user:password".
 */
using Selvelix.Common.Helpers;
using System.Net.Http.Headers;

namespace Selvelix.Common.Net.Http.Headers;

public sealed class BasicAuthenticationHeaderValue : AuthenticationHeaderValue
{
    public BasicAuthenticationHeaderValue(string parameter) : base("Basic", parameter)
    {
    }

    public BasicAuthenticationHeaderValue(string userName, string password) : base("Basic", AuthenticationHelper.GetEncodedCredentials(userName, password))
    {
    }
}
