/*
 * Converts a nullable decimal coordinate into a degrees-minutes-seconds string with a compass
 * letter. The sign is taken off first. Whole degrees and then whole minutes are floored out of the
 * fraction, and the seconds are rounded. A rounded-up 60 carries back into the minutes and then
 * the degrees. The coordinate type picks which pair of letters the sign maps to.
 */
using System;
using System.Globalization;

namespace Selvelix.Common.Helpers;

public static class CoordinateHelper
{
    public enum CoordinateType
    {
        Longitude,
        Latitude
    }

    /// <summary>
    /// A null coordinate gives an empty string. For example, -73.5 as Longitude gives deg 73, then
    /// 0.5 * 60 = 30 minutes, then 0 seconds, so the result is 73°30'00"W.
    /// </summary>
    public static string DecimalToGPS(decimal? coordinate, CoordinateType type)
    {
        const int minutes = 60;

        if (!coordinate.HasValue)
        {
            return string.Empty;
        }

        var negative = coordinate < 0;
        coordinate = Math.Abs(coordinate.Value);

        var deg = Math.Floor(coordinate.Value);
        coordinate = (coordinate - deg) * minutes;

        var min = Math.Floor(coordinate.Value);
        coordinate = (coordinate - min) * minutes;

        // Seconds are rounded, not floored, so a remainder of 59.6 carries into the minutes.
        var sec = Math.Round(coordinate.Value);
        // Example: 10.999999 gives deg 10 and min 59, and the seconds round to 60. The seconds
        // become 0 and min becomes 60, which wraps to 0 and makes deg 11, so the result is
        // 11°00'00".
        if (sec >= minutes)
        {
            sec -= minutes;
            min++;
            if (min >= minutes)
            {
                min -= minutes;
                deg++;
            }
        }

        const char padChar = '0';
        var degString = deg.ToString(CultureInfo.InvariantCulture);
        var minString = min.ToString(CultureInfo.InvariantCulture).PadLeft(2, padChar);
        var secString = sec.ToString(CultureInfo.InvariantCulture).PadLeft(2, padChar);

        // If the type is neither enum value, the compass letter stays empty.
        var directionSymbol = string.Empty;
        switch (type)
        {
            case CoordinateType.Longitude:
                directionSymbol = negative ? "W" : "E";
                break;
            case CoordinateType.Latitude:
                directionSymbol = negative ? "S" : "N";
                break;
        }

        return $"{degString}°{minString}'{secString}\"{directionSymbol}";
    }
}
