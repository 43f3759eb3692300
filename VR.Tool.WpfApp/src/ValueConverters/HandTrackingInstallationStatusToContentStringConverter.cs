/*
 * Shows a hand-tracking installation status as text by handing it to InstallationStatusTextHelper,
 * for one-way bindings.
 */
using System;
using System.Windows.Data;
using VR.Tool.WpfApp.Enums;
using VR.Tool.WpfApp.Helpers;


namespace VR.Tool.WpfApp.ValueConverters;

[ValueConversion(typeof(HandTrackingInstallationStatus), typeof(string))]
public class HandTrackingInstallationStatusToContentStringConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter,
		System.Globalization.CultureInfo culture)
	{
		// Null returns null, so an unset status shows no text.
		if (value == null)
		{
			return null;
		}

		if (value is HandTrackingInstallationStatus status)
		{
			return InstallationStatusTextHelper.GetHandTrackingInstallationStatusTextStatus(status);
		}

		// Other types throw, so the source must be a HandTrackingInstallationStatus.
		throw new ArgumentException($"Expected {nameof(HandTrackingInstallationStatus)} argument, but recieved {value} of type {value.GetType()}.");
	}

	public object ConvertBack(object value, Type targetType, object parameter,
		System.Globalization.CultureInfo culture)
	{
		throw new NotImplementedException();
	}
}
