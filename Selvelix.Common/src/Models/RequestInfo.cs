/*
 * Records when one request happened; RequestCounterProvider stores these.
 */
using System;

namespace Selvelix.Common.Models;

public class RequestInfo
{
    public DateTimeOffset DateTime { get; set; }
}
