/*
 * Wraps a TimeSpan that its TypeConverter attribute lets be converted from strings by
 * Iso8601TimestampTypeConverter.
 */
using System;
using System.ComponentModel;

namespace Selvelix.Common.DateAndTime;

[TypeConverter(typeof(Iso8601TimestampTypeConverter))]
public sealed class Iso8601Timestamp
{
    public TimeSpan Value { get; set; }
}
