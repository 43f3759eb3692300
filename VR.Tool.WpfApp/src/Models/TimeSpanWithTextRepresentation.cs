/*
 * Wraps an optional TimeSpan. ToString formats it through TimeSpanToStringHelper, or returns an
 * empty string when no value is set.
 */
using System;
using VR.Tool.WpfApp.Helpers;

namespace VR.Tool.WpfApp.Models
{
    public class TimeSpanWithTextRepresentation
    {
        public TimeSpan? Value { get; set; }

        public override string ToString()
        {
            return Value.HasValue ? TimeSpanToStringHelper.GetTimeTextFormat(Value.Value) : string.Empty;
        }
    }
}
