/*
 * Shows a device type as its display name by delegating to DeviceTypeToDeviceNameHelper.GetName,
 * for one-way bindings.
 */
using System;
using System.Windows;
using System.Windows.Data;
using VR.Tool.Core.Enums;
using VR.Tool.Core.Helpers;


namespace VR.Tool.WpfApp.ValueConverters;

[ValueConversion(typeof(DeviceType), typeof(string))]
public class DeviceTypeToStringConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter,
		System.Globalization.CultureInfo culture)
	{
		// Null returns UnsetValue, so the binding uses its FallbackValue instead of throwing.
		if (value == null)
		{
			return DependencyProperty.UnsetValue;
		}

		if (value is DeviceType deviceType)
		{
			return DeviceTypeToDeviceNameHelper.GetName(deviceType);
		}

		// Any other type throws, so the source property must be a DeviceType.
		throw new ArgumentException($"Expected {nameof(DeviceType)} argument, but recieved {value} of type {value.GetType()}.");
	}

	public object ConvertBack(object value, Type targetType, object parameter,
		System.Globalization.CultureInfo culture)
	{
		throw new NotImplementedException();
	}
}
