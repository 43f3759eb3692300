/*
 * Shows the localized result of the sensor test step: true selects the test-ok text and false the
 * test-failed text. Because the value is unboxed to bool, a null or non-bool value throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Selvelix.WPF.Utils.Localization;

namespace VR.Tool.WpfApp.ValueConverters
{
    public class Test12IsSuccessfulConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = (bool)value;
            return TranslationManager.Instance.Translate( result ? "FullTool_Testing_StepSensorTest_Step_TestOk" : "FullTool_Testing_StepSensorTest_Step_TestFailed");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
