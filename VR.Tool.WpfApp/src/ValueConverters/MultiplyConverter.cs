/*
 * Multiplies the doubles among the bound values and returns the product as a double. Values of any
 * other type, including boxed ints and null, are skipped.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace VR.Tool.WpfApp.ValueConverters
{
    public class MultiplyConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Because the product starts at 1.0, no doubles at all gives 1.0. For example, 2.0,
            // "x" and 3.0 give 6.0.
            double result = 1.0;

            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] is double)
                {
                    result *= (double)values[i];
                }
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new Exception("Not implemented");
        }
    }
}
