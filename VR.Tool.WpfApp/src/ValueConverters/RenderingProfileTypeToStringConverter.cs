/*
 * Translates RenderingProfileType values into localized names and back. Convert accepts a single
 * value and returns one string, or accepts an array and returns a string array of the same length
 * and order. UnsetValue and null both give an empty string. ConvertBack compares the incoming text
 * with the current translation of each profile type, so it only recognizes names in the active
 * language.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using VR.Tool.Core.Enums;
using Selvelix.WPF.Utils.Localization;

namespace VR.Tool.WpfApp.ValueConverters;

[ValueConversion(typeof(RenderingProfileType), typeof(string))]
public class RenderingProfileTypeToStringConverter : IValueConverter
{
    public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == DependencyProperty.UnsetValue)
        {
            return string.Empty;
        }

        if (value == null)
        {
            return string.Empty;
        }

        // The array check runs before the single-value check. Each element goes through the same
        // mapping, and one unknown member throws and fails the whole array.
        if(value is RenderingProfileType[] types){
            var result = new List<string>();

            foreach (var type in types){
                result.Add(type switch
                {
                    RenderingProfileType.Predefined => TranslationManager.Instance.TranslationProvider.GetTranslation("RenderingProfileType_Predefined"),
                    RenderingProfileType.Custom => TranslationManager.Instance.TranslationProvider.GetTranslation("RenderingProfileType_Custom"),
                    _ => throw new InvalidOperationException("Unknown value of type RenderingProfileType.")
                });
            }

            return result.ToArray();
        }

        if (value is RenderingProfileType renderingProfileType)
        {
            return renderingProfileType switch
            {
                RenderingProfileType.Predefined => TranslationManager.Instance.TranslationProvider.GetTranslation("RenderingProfileType_Predefined"),
                RenderingProfileType.Custom => TranslationManager.Instance.TranslationProvider.GetTranslation("RenderingProfileType_Custom"),
                _ => throw new InvalidOperationException("Unknown value of type RenderingProfileType."),
            };
        }
        else
        {
            // Any value that is not UnsetValue, null, one RenderingProfileType or a
            // RenderingProfileType array ends here.
            throw new ArgumentException($"Expected argument of type {nameof(RenderingProfileType)} " +
                $" or value {nameof(DependencyProperty.UnsetValue)} or null, but recieved {value} of type {value.GetType()}");
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Any value that is not a string, including null, is rejected before the comparison.
        if (value is not string)
        {
            throw new ArgumentException("Excepted argument of type string.");
        }

        var text = (string)value;

        // The translations are fetched again on every call, so a language switch made after
        // Convert changes which text matches here. An empty or unmatched string throws
        // ArgumentException.
        if(text == TranslationManager.Instance.TranslationProvider.GetTranslation("RenderingProfileType_Predefined"))
        {
            return RenderingProfileType.Predefined;
        }
        else if (text == TranslationManager.Instance.TranslationProvider.GetTranslation("RenderingProfileType_Custom"))
        {
            return RenderingProfileType.Custom;
        }
        else
        {
            throw new ArgumentException($"Unknown value {text}.");
        }        
    }
}
