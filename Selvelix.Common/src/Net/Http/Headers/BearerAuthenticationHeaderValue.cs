/*
 * Authorization header value with the Bearer scheme that passes the given token through unchanged.
 */
using System.Net.Http.Headers;

namespace Selvelix.Common.Net.Http.Headers;

public sealed class BearerAuthenticationHeaderValue : AuthenticationHeaderValue
{
    public BearerAuthenticationHeaderValue(string parameter) : base("Bearer", parameter)
    {
    }
}
