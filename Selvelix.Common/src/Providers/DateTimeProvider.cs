/*
 * System clock: Now gives local time with its offset and LocalNow the same time as a local
 * DateTime; Instance is one lazily created shared object.
 */
using System;

namespace Selvelix.Common.Providers;

public sealed class DateTimeProvider : IDateTimeProvider
{
    public static DateTimeProvider Instance => _instance.Value;

    public DateTimeOffset Now => DateTimeOffset.Now;

    public DateTime LocalNow => DateTimeOffset.Now.LocalDateTime;

    private static Lazy<DateTimeProvider> _instance = new();
}
