/*
 * Encodes the string's UTF-8 bytes as Base64, so "hi" gives "aGk=".
 */
using System.Text;

namespace Selvelix.Common.Helpers;

public static class StringHelper
{
    public static string ConvertToBase64EncodedUtf8String(string value)
    {
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
    }
}
