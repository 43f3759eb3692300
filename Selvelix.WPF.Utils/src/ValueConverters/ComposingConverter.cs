/*
 * Chains any number of value converters declared in XAML. Each converter's output feeds the next,
 * and ConvertBack runs the chain in reverse. Every converter must carry a
 * ValueConversionAttribute. On each change to Converters, the handler checks that every
 * converter's SourceType accepts its predecessor's TargetType and caches each attribute. Convert
 * and ConvertBack use those cached types to validate the caller's target type and as the type
 * passed to each step.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Markup;

namespace Selvelix.WPF.Utils.ValueConverters;

[ContentProperty("Converters")]
public class ComposingConverter : IValueConverter
{
    readonly ObservableCollection<IValueConverter> _converters = [];

    /// <summary>
    /// Keyed by converter instance, so adding the same instance twice makes the rebuild's Add throw
    /// a duplicate-key ArgumentException.
    /// </summary>
    Dictionary<IValueConverter, ValueConversionAttribute?> _conversionAttributes = [];

    public ComposingConverter()
    {
        _converters.CollectionChanged += Converters_CollectionChanged;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Collection<IValueConverter> Converters => _converters;

    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // Validates against the last converter's declared TargetType. With an empty collection,
        // Last throws.
        var outputType = _conversionAttributes[_converters.Last()]!.TargetType;
        if (!targetType.IsAssignableFrom(outputType))
        {
            throw new InvalidOperationException("Can't convert to " + targetType.FullName + ". Converter converts to " + outputType?.Name);
        }
        foreach (var converter in _converters)
        {
            var conversionInfo = _conversionAttributes[converter];
            var convType = conversionInfo!.TargetType;
            // Each step is asked for its own declared TargetType, not the binding's targetType.
            // For example, in a bool→Visibility then Visibility→string chain, the first step is
            // asked for Visibility.
            value = converter.Convert(value, convType, parameter, culture);
        }
        return value;
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        var outputType = _conversionAttributes[_converters.First()]!.SourceType;
        if (!targetType.IsAssignableFrom(outputType))
        {
            throw new InvalidOperationException("Can't convert to " + targetType.FullName + ". Converter converts to " + outputType?.Name);
        }
        // Walks backwards so the last converter undoes its step first, and each step is asked for
        // its own SourceType.
        for (var i = _converters.Count - 1; i >= 0; i--)
        {
            var converter = _converters[i];
            var conversionInfo = _conversionAttributes[converter];
            var convType = conversionInfo!.SourceType;
            value = converter.ConvertBack(value, convType, parameter, culture);
        }
        return value;
    }

    void Converters_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        if (e.NewItems is not null)
        {
            foreach (var newConverter in e.NewItems)
            {
                if (newConverter!.GetType().GetCustomAttribute<ValueConversionAttribute>() is null)
                {
                    throw new ArgumentException("All converters must have ValueConversionAttribute.");
                }
            }
        }
        _conversionAttributes.Clear();
        for (var i = 1; i < _converters.Count; i++)
        {
            var previousConvAttr = _converters[i - 1].GetType().GetCustomAttribute<ValueConversionAttribute>();
            var previousOutputType = previousConvAttr!.TargetType;
            var convAttr = _converters[i].GetType().GetCustomAttribute<ValueConversionAttribute>();
            // A converter whose SourceType is object accepts any predecessor. Otherwise the
            // predecessor's TargetType must be that type or derive from it.
            if (!convAttr!.SourceType.IsAssignableFrom(previousOutputType))
            {
                throw new ArgumentException(
                    _converters[i].GetType().Name + " can't convert from " + previousOutputType.Name);
            }
            _conversionAttributes.Add(_converters[i - 1], previousConvAttr);
        }
        // The loop adds only predecessors, so the final converter is added here. This also covers
        // a single-converter collection.
        _conversionAttributes.Add(_converters.Last(), _converters.Last().GetType().GetCustomAttribute<ValueConversionAttribute>());
    }
}
