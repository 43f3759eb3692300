/*
 * Turns UpscalingAlgorithmType values into display text through UpscalingAlgorithmTypeTextHelper,
 * and back again. A single value gives one string, and an enumerable of values gives a
 * List<string> in the same order. Null passes through as null. ConvertBack turns one string back
 * into one value through the same helper, but only when the target type's name is
 * UpscalingAlgorithmType.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using VR.Tool.WpfApp.Enums;
using VR.Tool.WpfApp.Helpers;

namespace VR.Tool.WpfApp.ValueConverters;

[ValueConversion(typeof(IEnumerable<UpscalingAlgorithmType>), typeof(IEnumerable<string>))]
public class UpscalingAlgorithmTypeToStringConverter : IValueConverter
{
    public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if(value == null)
        {
            return value;
        }

        var result = new List<string>();

        // The single-value check runs first; only the enumerable branch uses the list created
        // above.
        if (value is UpscalingAlgorithmType upscalingAlgorithmType)
        {
            return UpscalingAlgorithmTypeTextHelper.GetText(upscalingAlgorithmType);
        }

        if (value is IEnumerable<UpscalingAlgorithmType> upscalingAlgorithmTypes)
        {
            foreach (var type in upscalingAlgorithmTypes)
            {
                result.Add(UpscalingAlgorithmTypeTextHelper.GetText(type));
            }

            return result;
        }

        // Any other value type, including a non-generic collection, ends here with an
        // ArgumentException.
        throw new ArgumentException($"Expected {nameof(UpscalingAlgorithmType)} or {nameof(IEnumerable)} argument, but recieved {value} of type {value.GetType()}.");
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is string stringValue)
        {
            // This compares only the simple name of the target type, not the Type object itself.
            if(targetType.Name == nameof(UpscalingAlgorithmType))
            {
                return UpscalingAlgorithmTypeTextHelper.GetType(stringValue);                
            }

            throw new ArgumentException($"Expected target type to be {nameof(UpscalingAlgorithmType)} but it is type {targetType.Name}.");
        }

        throw new ArgumentException($"Expected value type to be {nameof(String)} but it is type {value.GetType()}.");
    }
}
