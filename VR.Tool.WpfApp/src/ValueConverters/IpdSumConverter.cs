/*
 * Produces the IPD display text from two bound doubles and follows the steps in the summary. In
 * the WPF designer it returns the integer 0 instead of a string.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Selvelix.WPF.Utils.Helpers;

namespace VR.Tool.WpfApp.ValueConverters;

/// <summary>
/// Adds two doubles and multiplies the result by 1000<br/>
/// Returns a string representation of the result
/// </summary>
public class IpdSumConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        double totalIpd, ipdOffset;

        if (DesignerHelper.IsInDesignMode())
        {
            return 0;
        }

        // Both elements must be boxed doubles; an int or null in either slot goes to the
        // NotSupportedException.
        if(values.Length == 2
                && values[0] is double typedTotalIpd
                && values[1] is double typedIpdOffset)
        {
            totalIpd = typedTotalIpd;
            ipdOffset = typedIpdOffset;
        }
        else
        {
            throw new NotSupportedException($"values has to contain two elements of type double \n" +
                $"but was of length {values.Length} of type {values[0].GetType()} and {values[1].GetType()}");
        }

        var result =(totalIpd + ipdOffset) * 1000;
        // The ".#" format keeps at most one decimal and no leading zero. For example, 0.063 +
        // 0.0015 gives "64.5", 0.063 + 0.001 gives "64", and 0.0004 alone gives ".4".
        return result.ToString(".#");
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException($"This conveter can be used only in one way");
    }
}
