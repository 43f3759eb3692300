/*
 * Type converter that turns strings in XML Schema duration form into Iso8601Timestamp values
 * through XmlConvert.ToTimeSpan; other source types go to the base converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml;

namespace Selvelix.Common.DateAndTime;

public class Iso8601TimestampTypeConverter : TypeConverter
{
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
        Guard.IsNotNull(sourceType);

        if (sourceType == typeof(string) || sourceType == typeof(string))
            return true;

        return base.CanConvertFrom(context, sourceType);
    }

    public override object ConvertFrom(
        ITypeDescriptorContext context,
        CultureInfo culture,
        object value
    )
    {
        Guard.IsNotNull(value);

        if (value is string stringValue)
            return new Iso8601Timestamp { Value = XmlConvert.ToTimeSpan(stringValue) };

        return base.ConvertFrom(context, culture, value);
    }
}
