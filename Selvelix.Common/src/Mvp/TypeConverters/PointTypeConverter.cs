/*
 * Converts Point to and from text, and to an InstanceDescriptor. Text is read as two
 * comma-separated integers and written as "X, Y", so the text it writes parses back. The
 * InstanceDescriptor names Point's constructor marked with TypeConverterConstructorAttribute and
 * supplies X and Y as arguments, so designer serializers can recreate the point.
 */
using Selvelix.Common.Attributes;
using Selvelix.Common.Helpers;
using Selvelix.Common.Mvp.Classes;
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace Selvelix.Common.Mvp.TypeConverters;

public sealed class PointTypeConverter : TypeConverter
{
    public override bool CanConvertFrom(ITypeDescriptorContext? context, Type sourceType)
    {
        Guard.IsNotNull(sourceType);

        return sourceType == typeof(string);
    }

    public override object? ConvertFrom(ITypeDescriptorContext? context, CultureInfo? culture, object? value)
    {
        Guard.IsNotNull(value);

        if (value is string valueAsString)
        {
            // For "3, 4" the parts are "3" and " 4", and int.Parse accepts the surrounding space,
            // giving X 3 and Y 4; parts past the second are ignored, fewer than two throw
            // IndexOutOfRangeException, and non-numbers throw FormatException.
            var valueAsArray = valueAsString.Split(',');

            return new Point()
            {
                X = int.Parse(valueAsArray[0], CultureInfo.InvariantCulture),
                Y = int.Parse(valueAsArray[1], CultureInfo.InvariantCulture)
            };
        }

        // Non-string values go to the base converter, which throws NotSupportedException.
        return base.ConvertFrom(context, culture, value);
    }

    public override bool CanConvertTo(ITypeDescriptorContext? context, Type? destinationType)
    {
        return destinationType == typeof(string) || destinationType == typeof(InstanceDescriptor);
    }

    public override object? ConvertTo(ITypeDescriptorContext? context, CultureInfo? culture, object? value, Type destinationType)
    {
        Guard.IsNotNull(destinationType);

        if (destinationType == typeof(string))
        {
            if (value == null)
            {
                return null;
            }

            var point = (Point)value;
            return $"{point.X}, {point.Y}";
        }

        if (destinationType == typeof(InstanceDescriptor))
        {
            if (value == null)
            {
                return null;
            }

            var point = (Point)value;
            var constructorInfo = TypeHelper.GetConstructor<TypeConverterConstructorAttribute>(typeof(Point));
            // The argument order must match the x, y parameter order of the marked constructor.
            var arguments = new object[] { point.X, point.Y };
            return new InstanceDescriptor(constructorInfo, arguments);
        }

        return base.ConvertTo(context, culture, value, destinationType);
    }
}
