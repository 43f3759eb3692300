using System.Collections;
using System.Globalization;

namespace VR.Tool.WpfApp.ValueConverters;

public partial class ResolutionConverter
{
    /// <summary>
    /// Formats [width, height] with Format and appends ResolutionUnit when one is set, for example
    /// "2880x2880 px". A null value stays null.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null)
        {
            return value;
        }

        var size = (value as IEnumerable)?.Cast<object>().ToArray();
        if (size is not { Length: 2 })
        {
            throw new ArgumentException($"Expected a collection of width and height, but received {value} of type {value.GetType()}.");
        }

        var resolution = string.Format(culture, Format, size[0], size[1]);
        return string.IsNullOrEmpty(ResolutionUnit) ? resolution : $"{resolution} {ResolutionUnit}";
    }
}
