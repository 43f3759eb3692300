/*
 * Turns a firmware lock status into localized text, with one translation key per known status and
 * an empty string for anything else. Conversion is one way.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Selvelix.WPF.Utils.Localization;
using VR.Tool.Device.Enums;

namespace VR.Tool.WpfApp.ValueConverters
{
    [ValueConversion(typeof(FirmwareLockStatus), typeof(string))]
    public class FirmwareLockStatusToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // Null and non-enum values skip the switch and produce an empty string rather than an
            // exception.
            if (value is FirmwareLockStatus status)
            {
                // Each status needs an arm here. A value outside the three named arms, such as an
                // added member or a cast integer, throws ArgumentException.
                return status switch
                {
                    FirmwareLockStatus.UnsafeCanLock => TranslationManager.Instance.Translate("FirmwareLockStatus_UnsafeCanLock"),
                    FirmwareLockStatus.UnsafeCannotLock => TranslationManager.Instance.Translate("FirmwareLockStatus_UnsafeCannotLock"),
                    FirmwareLockStatus.Safe => TranslationManager.Instance.Translate("FirmwareLockStatus_Safe"),
                    _ => throw new ArgumentException($"Unexpected value: {value}"),
                };
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
