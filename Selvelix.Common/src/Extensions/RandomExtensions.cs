using System;

namespace Selvelix.Common.Extensions;

public static class RandomExtensions
{
    /// <summary>
    /// Returns the random bool.
    /// </summary>
    /// <param name="random">The source <see cref="Random"/> class.</param>
    public static bool NextBool(this Random random)
    {
        Guard.IsNotNull(random);

        // Parity of a non-negative int gives two roughly equal outcomes.
        return (random.Next() % 2) == 0;
    }

    /// <summary>
    /// Returns the random date.
    /// </summary>
    /// <param name="random">Random generator.</param>
    /// <param name="minDate">Min date value.</param>
    /// <param name="maxDate">Max date value.</param>
    public static DateTime NextDate(this Random random, DateTime minDate, DateTime maxDate)
    {
        Guard.IsNotNull(random);

        // Whole days only, and Next's bound is exclusive, so maxDate itself and any time-of-day
        // offset are never produced; a range under one day always returns minDate.
        var daysRange = random.Next(0, Development.ObjectExtensions.CastToInt(maxDate.Subtract(minDate).TotalDays));
        return minDate.AddDays(daysRange);
    }
}
