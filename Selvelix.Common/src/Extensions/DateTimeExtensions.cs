namespace Selvelix.Common.Extensions;

public static class DateTimeExtensions
{
    /// <summary>
    /// Both the start and the end are in the range.
    /// </summary>
    public static bool IsBetween(this DateTimeOffset value, DateTimeOffset start, DateTimeOffset end)
    {
        return start <= value && value <= end;
    }

    public static bool IsWorkweekDay(this DateTime value)
    {
        return value.DayOfWeek is not (DayOfWeek.Saturday or DayOfWeek.Sunday);
    }
}
