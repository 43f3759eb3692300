using System;
using System.Collections.Generic;
using System.Linq;
using Selvelix.Common.Extensions;

namespace Selvelix.Common.Helpers;

public static class DateTimeOffsetHelper
{
    public static DateTimeOffset Minimum(DateTimeOffset dateTimeOffset1, DateTimeOffset dateTimeOffset2)
    {
        return dateTimeOffset1 < dateTimeOffset2 ? dateTimeOffset1 : dateTimeOffset2;
    }

    public static DateTimeOffset Maximum(DateTimeOffset dateTimeOffset1, DateTimeOffset dateTimeOffset2)
    {
        return dateTimeOffset1 > dateTimeOffset2 ? dateTimeOffset1 : dateTimeOffset2;
    }

    /// <summary>
    /// Treats the sorted offsets as boundaries after timeStampsStart, with MaxValue as the last
    /// one, and returns the first [start, end] pair that contains dateAndTime. Returns null if
    /// dateAndTime is before timeStampsStart.
    /// </summary>
    public static (DateTimeOffset DateTimeStart, DateTimeOffset DateTimeEnd)? GetInterval(DateTimeOffset dateAndTime,
        IEnumerable<TimeSpan> timeStamps, DateTimeOffset timeStampsStart)
    {
        var start = timeStampsStart;
        foreach (var end in timeStamps
                     .OrderBy(timeSpan => timeSpan)
                     .Select(timeSpan => timeStampsStart.Add(timeSpan))
                     .Union(new[] { DateTimeOffset.MaxValue }))
        {
            if (dateAndTime.IsBetween(start, end))
            {
                return (start, end);
            }

            start = end;
        }

        return null;
    }

    /// <summary>
    ///     Determines whether two datetime are in days range.
    /// </summary>
    /// <param name="from">The datetime from.</param>
    /// <param name="to">The datetime to.</param>
    /// <param name="rangeInDays">The number of days in range.</param>
    /// <returns>True - when are in range. False otherwise.</returns>
    public static bool AreDatesInDaysRange(DateTimeOffset from, DateTimeOffset to, int rangeInDays)
    {
        var diff = to.Date.Subtract(from.Date);
        // Counts both ends inclusively, e.g. the 1st to the 3rd is 3 days and fits a range of 3. A
        // negative difference always passes.
        return diff.TotalDays + 1 <= rangeInDays;
    }

    /// <summary>
    ///     Returns the amount of work week days between two daytimes.
    /// </summary>
    /// <param name="from">The datetime from include.</param>
    /// <param name="to">The datetime to include.</param>
    /// <returns></returns>
    public static long GetWorkweekDays(DateTimeOffset from, DateTimeOffset to)
    {
        Guard.IsTrue(from <= to, "'from' cannot be greater than 'to'.", nameof(from) + " <= " + nameof(to));

        // Works on local calendar dates, so the result depends on the machine's time zone.
        var fromDateTime = from.LocalDateTime.Date;
        var toDateTime = to.LocalDateTime.Date;

        const long ticksInDay = TimeSpan.TicksPerDay;
        // Inclusive day count, e.g. Monday to the following Sunday gives 7 days and 5 workdays.
        long fullDays = ((toDateTime.Subtract(fromDateTime).Ticks + ticksInDay) / ticksInDay);

        var result = fullDays / 7L * 5L;

        var outsideDays = fullDays % 7L;
        // The leftover days beyond whole weeks are counted backwards from 'to'.
        for (var i = 0; i < outsideDays; i++)
        {
            if (toDateTime.AddDays(-i).IsWorkweekDay())
            {
                result++;
            }
        }

        return result;
    }
}
