/*
 * Picks the connection-diagram image for an XTAL headset model, loaded as a BitmapImage from a
 * pack URI into the application's own resources. Convert accepts only a DeviceType and builds a
 * new image on each call; five XTAL models share three images and every other value throws.
 * ConvertBack always throws, so bindings must be one-way.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using VR.Tool.Core.Enums;

namespace VR.Tool.WpfApp.ValueConverters.Vrg
{
    /// <summary>
    /// Returns the connection diagram image for VRG headsets only. Dorranix models and Unknown
    /// throw, so bind this only where a VRG device is guaranteed.
    /// </summary>
    public class DeviceTypeToConnectionSchemaVrgConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // There is no UnsetValue pass-through, so an unresolved binding value lands in this
            // throw as well.
            if (!(value is DeviceType actualValue))
            {
                throw new NotSupportedException($"{nameof(value)} was expected to be of type {typeof(DeviceType)} " +
                        $"but was of type {value.GetType()}");
            }

            // Xtal8k, Xtal5k and XtalN all map to the same XTAL_8K_5K image, so five models need
            // only three files. Unknown throws with its own message, and any model not named, such
            // as the earlier Dorranix ones, falls to the default arm and throws too.
            BitmapImage image = actualValue switch
            {
                DeviceType.Xtal3Mr => new BitmapImage(new Uri("pack://application:,,,/Images/Vrg/ConnectionSchema/XTAL_3_MR.png", UriKind.Absolute)),
                DeviceType.Xtal3Vr => new BitmapImage(new Uri("pack://application:,,,/Images/Vrg/ConnectionSchema/XTAL_3_VR.png", UriKind.Absolute)),
                DeviceType.Xtal8k or DeviceType.Xtal5k => new BitmapImage(new Uri("pack://application:,,,/Images/Vrg/ConnectionSchema/XTAL_8K_5K.png", UriKind.Absolute)),
                DeviceType.XtalN => new BitmapImage(new Uri("pack://application:,,,/Images/Vrg/ConnectionSchema/XTAL_8K_5K.png", UriKind.Absolute)),

                DeviceType.XtalN33D =>             throw new ArgumentException("This converter is defined only for VRG device types"),
                DeviceType.DorranixVR1Classic =>   throw new ArgumentException("This converter is defined only for VRG device types"),
                DeviceType.DorranixVR1Striker =>   throw new ArgumentException("This converter is defined only for VRG device types"),
                DeviceType.DorranixVR1Visionary => throw new ArgumentException("This converter is defined only for VRG device types"),
                DeviceType.DorranixVR1Titan =>     throw new ArgumentException("This converter is defined only for VRG device types"),
                DeviceType.DorranixVR1Specter =>   throw new ArgumentException("This converter is defined only for VRG device types"),
                DeviceType.DorranixVR1Ultimate =>  throw new ArgumentException("This converter is defined only for VRG device types"),
                DeviceType.DorranixVR1Translucent =>  throw new ArgumentException("This converter is defined only for VRG device types"),
                DeviceType.DorranixVR1Military =>  throw new ArgumentException("This converter is defined only for VRG device types"),
                DeviceType.Unknown =>               throw new ArgumentException($"unknown DeviceType: {actualValue}"),
                _ => throw new ArgumentException($"DeviceType: {actualValue} is not defined in {typeof(DeviceType)}"),
            };
            // A fresh BitmapImage is returned per conversion, so two bindings showing the same
            // model get separate image objects.
            return image;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("This converter can be used only in one way");
        }
    }
}
