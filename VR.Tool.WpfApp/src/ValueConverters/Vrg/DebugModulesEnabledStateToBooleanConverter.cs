/*
 * Maps the three-way debug-modules state onto a single checkbox: Convert gives true only for
 * AllEnabled, and ConvertBack turns the checkbox value back into AllEnabled or AllDisabled.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.ValueConverters.Vrg
{
    public class DebugModulesEnabledStateToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == DependencyProperty.UnsetValue)
            {
                return DependencyProperty.UnsetValue;
            }

            // Null fails this check too and throws, with an empty type name in the message.
            if (value is DebugModulesEnableState != true)
            {
                throw new InvalidOperationException($"{nameof(value)} must be of type {typeof(DebugModulesEnableState)} but was of type {value?.GetType()}");
            }

            DebugModulesEnableState state = (DebugModulesEnableState)value;
            return state switch
            {
                DebugModulesEnableState.AllEnabled => true,
                DebugModulesEnableState.AllDisabled => false,
                // Some enabled state is when the checkbox value should be false
                DebugModulesEnableState.SomeEnabled => false,
                _ => throw new ArgumentException($"{state} is not defined in {typeof(DebugModulesEnableState)}"),
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == DependencyProperty.UnsetValue)
            {
                return DependencyProperty.UnsetValue;
            }

            if (value is bool != true)
            {
                // A null, as an indeterminate CheckBox gives, fails this test and throws.
                throw new InvalidOperationException($"{nameof(value)} must be of type {typeof(bool)} but was of type {value?.GetType()}");
            }

            bool isChecked = (bool)value;
            // SomeEnabled is never produced here: a partly enabled set shows unchecked, and
            // checking it yields AllEnabled rather than staying partial.
            return isChecked == true ? DebugModulesEnableState.AllEnabled : DebugModulesEnableState.AllDisabled;
        }
    }
}
