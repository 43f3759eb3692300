/*
 * Mutable integer point converted by PointTypeConverter, which parses through the empty
 * constructor and builds an InstanceDescriptor from the marked two-argument one.
 */
using Selvelix.Common.Attributes;
using Selvelix.Common.Mvp.TypeConverters;
using System.ComponentModel;

namespace Selvelix.Common.Mvp.Classes;

[TypeConverter(typeof(PointTypeConverter))]
public class Point
{
    public Point()
    {
    }

    [TypeConverterConstructor]
    public Point(int x, int y)
    {
        X = x;
        Y = y;
    }

    public int X { get; set; }

    public int Y { get; set; }
}
