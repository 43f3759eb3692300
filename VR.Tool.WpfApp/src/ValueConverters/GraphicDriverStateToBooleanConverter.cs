/*
 * Reduces a graphics driver state to a boolean that is true only when the state is OK, for one-way
 * bindings.
 */
using System;
using System.Windows.Data;
using Selvelix.WPF.Utils.Localization;
using VR.Tool.Core.Enums;


namespace VR.Tool.WpfApp.ValueConverters;

[ValueConversion(typeof(GraphicDriverState), typeof(bool))]
public class GraphicDriverStateToBooleanConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter,
		System.Globalization.CultureInfo culture)
	{
		// Null passes through as null rather than false, so the target gets no value until a state
		// exists.
		if (value is null)
		{
			return null;
		}

		if (value is GraphicDriverState state)
		{
			// Unlike the string converters for this enum, the default arm returns false instead of
			// throwing, so an unlisted state reads as not OK.
			return state switch
			{
				GraphicDriverState.OK                   => true,
				GraphicDriverState.NotRecommended => false,
				GraphicDriverState.NotVerified => false,
				GraphicDriverState.NotSupported =>         false,
				_                                       => false
			};
		}

		// Anything that is not a GraphicDriverState throws here.
		throw new ArgumentException($"Expected {nameof(GraphicCardType)} argument, but recieved {value} of type {value.GetType()}.");
	}

	public object ConvertBack(object value, Type targetType, object parameter,
		System.Globalization.CultureInfo culture)
	{
		throw new NotImplementedException();
	}
}
