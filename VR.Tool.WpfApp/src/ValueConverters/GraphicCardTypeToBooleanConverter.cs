/*
 * Maps a graphics card type to a boolean for one-way bindings; ConvertBack throws.
 */
using System;
using System.Windows;
using System.Windows.Data;
using VR.Tool.Core.Enums;


namespace VR.Tool.WpfApp.ValueConverters;

/// <summary>
/// True only for NotRecognized, i.e. when no card type was determined.
/// </summary>
[ValueConversion(typeof(GraphicCardType), typeof(bool))]
public class GraphicCardTypeToBooleanConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter,
		System.Globalization.CultureInfo culture)
	{

		// There is no null or UnsetValue branch, so any input that is not a GraphicCardType ends
		// in the throw below.
		if (value is GraphicCardType graphicCardType)
		{
			return graphicCardType is GraphicCardType.NotRecognized;
		}

		throw new ArgumentException($"Expected {nameof(GraphicCardType)} argument, but recieved {value} of type {value.GetType()}.");
	}

	public object ConvertBack(object value, Type targetType, object parameter,
		System.Globalization.CultureInfo culture)
	{
		throw new NotImplementedException();
	}
}
