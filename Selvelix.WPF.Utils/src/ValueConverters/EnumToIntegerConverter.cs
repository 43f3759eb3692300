/*
 * Converts an enum value to its integer and back, optionally mirroring the number within the
 * enum's range so that the highest member maps to the lowest integer. ConvertBack needs an enum
 * targetType and rejects integers that do not lead to a defined member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace Selvelix.WPF.Utils.ValueConverters;

public class EnumToIntegerConverter : IValueConverter
{
    public bool Inverse { get; set; }

    public object? Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        if (value is not Enum @enum)
        {
            throw new NotSupportedException($"value must be of type {typeof(Enum)}");
        }

        if (Inverse)
        {
            var ints = new List<int>();
            // The foreach casts each boxed member to int, so it throws for enums whose underlying
            // type is not int.
            foreach (int item in Enum.GetValues(@enum.GetType()))
            {
                ints.Add(item);
            }

            var max = ints.Max();
            var min = ints.Min();
            // Mirroring computes min + max − value. For example, with members 2, 3 and 10, the
            // value 3 gives 2 + 10 − 3 = 9, which need not be a defined member.
            return max + min - System.Convert.ToInt32(@enum);
        }
        else
        {
            return System.Convert.ToInt32(@enum);
        }
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        // Convert.ToInt32 accepts numeric values and numeric strings, and a null value becomes 0.
        var intValue = System.Convert.ToInt32(value);

        if (!targetType.IsEnum)
        {
            throw new NotSupportedException($"targetType must be Enum");
        }

        // Without inversion the int given back must be a defined member; with it, the mirrored int.
        if (!Inverse && !Enum.IsDefined(targetType, intValue))
        {
            throw new NotSupportedException($"value {intValue} is not definied in {targetType}");
        }

        if (Inverse)
        {
            var ints = new List<int>();
            foreach (int item in Enum.GetValues(targetType))
            {
                ints.Add(item);
            }

            var max = ints.Max();
            var min = ints.Min();
            // Convert gave the mirrored int, so mirroring it again gives the member back, e.g. for
            // 0,1,5 the 4 shown for 1 gives 1.
            var mirroredValue = max + min - intValue;
            if (!Enum.IsDefined(targetType, mirroredValue))
            {
                throw new NotSupportedException($"value {intValue} is not definied in {targetType}");
            }

            return Enum.ToObject(targetType, mirroredValue);
        }
        else
        {
            return Enum.ToObject(targetType, intValue);
        }
    }
}
