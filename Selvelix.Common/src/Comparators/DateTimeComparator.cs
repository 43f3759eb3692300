/*
 * Answers age questions about timestamps relative to the Now of an injected IDateTimeProvider.
 * IsOlderThan and IsYoungerThan test a value against Now minus a span, or against Now itself.
 * GetRestOfTime and its day variants measure how far a deadline lies ahead. Nullable overloads
 * return false, or null for days, when no value is given.
 */
using System;
using Selvelix.Common.Providers;

namespace Selvelix.Common.Comparators;

public sealed class DateTimeComparator
{
    private readonly IDateTimeProvider _dateTimeProvider;

    public DateTimeComparator(IDateTimeProvider dateTimeProvider)
    {
        _dateTimeProvider = dateTimeProvider;
    }

    public bool IsOlderThan(DateTime? dateTime, TimeSpan time)
    {
        // The implicit DateTime-to-DateTimeOffset conversion reads Kind: Utc values get a zero
        // offset, while Local and Unspecified values get the local zone's offset.
        DateTimeOffset? dt = dateTime;

        DateTimeOffset limitTime = _dateTimeProvider.Now.Subtract(time);

        // Null counts as neither older nor younger; both nullable checks return false for it.
        if (dt == null)
            return false;

        // Example: Now at 12:00 and a time of 1 h give a limit of 11:00; 10:30 is older, while
        // exactly 11:00 is not.
        return dt.Value < limitTime;
    }

    /// <summary>
    /// Without a span, this only asks whether the moment has already passed.
    /// </summary>
    public bool IsOlderThan(DateTimeOffset dateTime)
    {
        return dateTime < _dateTimeProvider.Now;
    }

    public bool IsOlderThan(DateTime dateTime, TimeSpan time)
    {
        return dateTime < _dateTimeProvider.Now.Subtract(time);
    }

    public bool IsYoungerThan(DateTime? dateTime, TimeSpan time)
    {
        DateTimeOffset? dt = dateTime;

        DateTimeOffset limitTime = _dateTimeProvider.Now.Subtract(time);

        if (dt == null)
            return false;

        return dt.Value > limitTime;
    }

    public bool IsYoungerThan(DateTime dateTime, TimeSpan time)
    {
        return dateTime > _dateTimeProvider.Now.Subtract(time);
    }

    public bool IsOlderThan(DateTimeOffset? dateTime, TimeSpan time)
    {
        DateTimeOffset? dt = dateTime;

        DateTimeOffset limitTime = _dateTimeProvider.Now.Subtract(time);

        if (dt == null)
            return false;

        return dt < limitTime;
    }

    public bool IsOlderThan(DateTimeOffset dateTime, TimeSpan time)
    {
        return dateTime < _dateTimeProvider.Now.Subtract(time);
    }

    public bool IsYoungerThan(DateTimeOffset? dateTime, TimeSpan time)
    {
        DateTimeOffset? dt = dateTime;

        DateTimeOffset limitTime = _dateTimeProvider.Now.Subtract(time);

        if (dt == null)
            return false;

        return dt > limitTime;
    }

    public bool IsYoungerThan(DateTimeOffset dateTime, TimeSpan time)
    {
        return dateTime > _dateTimeProvider.Now.Subtract(time);
    }

    public bool IsYoungerThan(DateTimeOffset dateTime)
    {
        return dateTime > _dateTimeProvider.Now;
    }

    /// <summary>
    /// Positive while dateTimeLeft is still ahead of Now, negative once it has passed.
    /// </summary>
    public TimeSpan GetRestOfTime(DateTimeOffset dateTimeLeft)
    {
        return dateTimeLeft.Subtract(_dateTimeProvider.Now);
    }

    public double GetRestOfTimeInDays(DateTimeOffset dateTimeLeft)
    {
        TimeSpan restOfTime = GetRestOfTime(dateTimeLeft);

        // Ceiling rounds any partial day up: 1.2 days left gives 2, -0.5 gives negative zero, and
        // -1.5 gives -1.
        return Math.Ceiling(restOfTime.TotalDays);
    }

    public double? GetRestOfTimeInDays(DateTimeOffset? dateTime)
    {
        if (!dateTime.HasValue)
            return null;

        TimeSpan restOfTime = GetRestOfTime(dateTime.Value);

        return Math.Ceiling(restOfTime.TotalDays);
    }
}
