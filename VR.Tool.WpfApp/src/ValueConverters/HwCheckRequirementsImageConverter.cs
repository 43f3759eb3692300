/*
 * Chooses between two strings set on the converter instance, OkValue for true and NotOkValue for
 * false, for one-way bindings.
 */
using System;
using System.Windows.Data;

namespace VR.Tool.WpfApp.ValueConverters;

public class HwCheckRequirementsImageConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
	{
		// Null yields an empty string before the type check, while other values that are not bool
		// throw.
		if (value == null)
		{
			return string.Empty;
		}

		if (value is not bool checkStatus)
		{
			throw new ArgumentException("Value must be of type bool");
		}

		return checkStatus ? OkValue : NotOkValue;
	}

	public object ConvertBack(object value, Type targetType, object parameter,
		System.Globalization.CultureInfo culture)
	{
		throw new NotSupportedException("This converter can be used in one way mode only");
	}

	/// <summary>
	/// Both default to null, so each must be assigned where the converter is declared or that
	/// result comes back as null.
	/// </summary>
	public string OkValue { get; set; } = null;
	public string NotOkValue { get; set; } = null;
}
