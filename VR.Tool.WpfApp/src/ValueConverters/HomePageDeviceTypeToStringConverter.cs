/*
 * Shows a device type as the headset name used on the home page. It calls
 * DeviceTypeToDeviceNameHelper.GetMyHeadsetName rather than the GetName call used by
 * DeviceTypeToStringConverter.
 */
using System;
using System.Windows;
using System.Windows.Data;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Helpers;


namespace VR.Tool.WpfApp.ValueConverters;

[ValueConversion(typeof(DeviceType), typeof(string))]
public class HomePageDeviceTypeToStringConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter,
		System.Globalization.CultureInfo culture)
	{
		// Null yields UnsetValue, so the binding uses its FallbackValue.
		if (value == null)
		{
			return DependencyProperty.UnsetValue;
		}

		if (value is DeviceType deviceType)
		{
			return DeviceTypeToDeviceNameHelper.GetMyHeadsetName(deviceType);
		}

		// Any other input type throws ArgumentException.
		throw new ArgumentException($"Expected {nameof(DeviceType)} argument, but recieved {value} of type {value.GetType()}.");
	}

	public object ConvertBack(object value, Type targetType, object parameter,
		System.Globalization.CultureInfo culture)
	{
		throw new NotImplementedException();
	}
}
