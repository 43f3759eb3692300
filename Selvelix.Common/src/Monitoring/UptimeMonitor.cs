/*
 * Reports when it was created and how long ago that was; both values come from the injected clock,
 * and UpTime is recomputed on each read.
 */
using Selvelix.Common.Providers;
using System;

namespace Selvelix.Common.Monitoring;

public class UptimeMonitor : IUptimeMonitor
{
    private readonly IDateTimeProvider _dateTimeProvider;

    public UptimeMonitor(IDateTimeProvider dateTimeProvider)
    {
        Guard.IsNotNull(dateTimeProvider);

        _dateTimeProvider = dateTimeProvider;

        StartTime = _dateTimeProvider.Now;
    }

    public DateTimeOffset StartTime { get; }

    public TimeSpan UpTime => _dateTimeProvider.Now - StartTime;
}
