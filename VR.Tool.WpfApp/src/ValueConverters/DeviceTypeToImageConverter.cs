/*
 * Maps a headset device type to an image packaged with the application, building a new BitmapImage
 * on every conversion. Values that are not a DeviceType yield DependencyProperty.UnsetValue, which
 * WPF treats as no value and replaces with the binding's fallback. Several device types share one
 * picture, and Unknown maps to a not-connected image instead of an error. Conversion is one way,
 * and ConvertBack throws.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using VR.Tool.Core.Enums;

namespace VR.Tool.WpfApp.ValueConverters;

[ValueConversion(typeof(DeviceType), typeof(BitmapImage))]
public class DeviceTypeToImageConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
	{
		// This branch also catches null, so an unresolved source gives UnsetValue instead of an
		// exception.
		if (value is not DeviceType deviceType)
		{
			return DependencyProperty.UnsetValue;
		}

		// There are fifteen arms. One image serves six of them, three other images serve two each,
		// and the rest have their own. The pack URIs address resources in the application
		// assembly. A DeviceType member without an arm, such as one added later, throws
		// ArgumentException.
		return deviceType switch
		{
			DeviceType.Xtal3Mr         => new BitmapImage(new Uri("pack://application:,,,/Images/HeadsetImages/XTAL_3_NEO-MR.png", UriKind.RelativeOrAbsolute)),
			DeviceType.Xtal3Vr         => new BitmapImage(new Uri("pack://application:,,,/Images/HeadsetImages/XTAL_3_VR.png", UriKind.RelativeOrAbsolute)),
			DeviceType.Xtal8k     => new BitmapImage(new Uri("pack://application:,,,/Images/HeadsetImages/XTAL8K.png", UriKind.RelativeOrAbsolute)),
			DeviceType.Xtal5k       => new BitmapImage(new Uri("pack://application:,,,/Images/HeadsetImages/XTAL8K.png", UriKind.RelativeOrAbsolute)),
			DeviceType.DorranixVR1           => new BitmapImage(new Uri("pack://application:,,,/Images/HeadsetImages/VR1_Model_03.png", UriKind.RelativeOrAbsolute)),
			DeviceType.Unknown => new BitmapImage(new Uri("pack://application:,,,/Images/HeadsetImages/NotConnectedHeadset.png", UriKind.RelativeOrAbsolute)),
			DeviceType.GhostX             => new BitmapImage(new Uri("pack://application:,,,/Images/HeadsetImages/VR1_Model_01.png", UriKind.RelativeOrAbsolute)),
			DeviceType.PhantomX           => new BitmapImage(new Uri("pack://application:,,,/Images/HeadsetImages/VR1_Model_02.png", UriKind.RelativeOrAbsolute)),
			DeviceType.Ghost5k            => new BitmapImage(new Uri("pack://application:,,,/Images/HeadsetImages/VR1_Model_01.png", UriKind.RelativeOrAbsolute)),
			DeviceType.Phantom5k          => new BitmapImage(new Uri("pack://application:,,,/Images/HeadsetImages/VR1_Model_02.png", UriKind.RelativeOrAbsolute)),
			DeviceType.Ghost               => new BitmapImage(new Uri("pack://application:,,,/Images/HeadsetImages/VR1_Model_03.png", UriKind.RelativeOrAbsolute)),
			DeviceType.Phantom             => new BitmapImage(new Uri("pack://application:,,,/Images/HeadsetImages/VR1_Model_03.png", UriKind.RelativeOrAbsolute)),
			DeviceType.PhantomPlus         => new BitmapImage(new Uri("pack://application:,,,/Images/HeadsetImages/VR1_Model_03.png", UriKind.RelativeOrAbsolute)),
			DeviceType.PhantomPlusRefurbished => new BitmapImage(new Uri("pack://application:,,,/Images/HeadsetImages/VR1_Model_03.png", UriKind.RelativeOrAbsolute)),
			DeviceType.Phantom5            => new BitmapImage(new Uri("pack://application:,,,/Images/HeadsetImages/VR1_Model_03.png", UriKind.RelativeOrAbsolute)),

			_ => throw new ArgumentException($"Unknown device type {deviceType}")
		};
	}

	/// <summary>
	/// Throws on any call, so the converter suits one-way bindings only.
	/// </summary>
	public object ConvertBack(object value, Type targetType, object parameter,
		System.Globalization.CultureInfo culture)
	{
		throw new NotImplementedException();
	}
}
