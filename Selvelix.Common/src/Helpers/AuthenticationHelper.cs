/*
 * Joins user name and password with a colon and Base64-encodes the UTF-8 bytes, so "a" and "b"
 * give "YTpi".
 */
using System;
using System.Text;

namespace Selvelix.Common.Helpers;

public static class AuthenticationHelper
{
    public static string GetEncodedCredentials(string username, string password)
    {
        var userNameWithpassword = username + ":" + password;

        return Convert.ToBase64String(Encoding.UTF8.GetBytes(userNameWithpassword));
    }
}
