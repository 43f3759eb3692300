using System;
using System.Globalization;
using System.Windows.Data;

namespace VR.Tool.WpfApp.ValueConverters;

/// <summary>
/// Converts 2 item collection of width and height of a display 
/// to a string representation showing the resolution
/// </summary>
public partial class ResolutionConverter : IValueConverter
{
    /// <summary>
    /// The default format "{0}x{1}" puts width before height.
    /// </summary>
    public string ResolutionUnit
    {
        get;
        set;
    }

    public string Format
    {
        get;
        set;
    } = "{0}x{1}";

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotImplementedException();
}
