/*
 * Shows the localized result of the temperature check: true gives the same test-ok text the sensor
 * test uses. False asks the user to check manually instead of reporting a failure. Because the
 * value is unboxed to bool, a null or non-bool value throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Selvelix.WPF.Utils.Localization;

namespace VR.Tool.WpfApp.ValueConverters
{
    public class TestTemperatureIsSuccessfulConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = (bool)value;
            return TranslationManager.Instance.Translate( result ? "FullTool_Testing_StepSensorTest_Step_TestOk" : "FullTool_Testing_StepSensorTest_Step_SensorWarningCheckManually");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
