/*
 * Allowed CORS origins, which default to an empty array rather than null.
 */
using System;

namespace Selvelix.Common.Options;

public class CorsOptions
{
    public string[] Origins { get; set; } = Array.Empty<string>();
}
