/*
 * String HTTP content typed application/json; the one-argument form passes a null encoding, which
 * StringContent treats as UTF-8.
 */
using System.Net.Http;
using System.Text;

namespace Selvelix.Common.Net.Http;

public sealed class JsonContent : StringContent
{
    public JsonContent(string content) : this(content, null)
    {
    }

    public JsonContent(string content, Encoding encoding) : base(content, encoding, "application/json")
    {
    }
}
