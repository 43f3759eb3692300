/*
 * Shows a tab's content only when its tracking system is the one currently selected. A
 * MultiBinding supplies the selected system first and the tab's own system second; Convert checks
 * the count and types, then compares the two enum values.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using VR.Tool.Core.Enums;
using VR.Tool.Installer.Enums;

namespace VR.Tool.WpfApp.ValueConverters.Vrg
{
    /// <summary>
    /// Converts the selected tracking system and the tracking system of a tab to a visibility
    /// </summary>
    public class SelectedTrackingSystemToVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The count is checked before indexing, so a MultiBinding with one or three bindings
            // fails here rather than with an index error.
            if (values.Length != 2)
            {
                throw new InvalidOperationException($"This converter takes exactly two arguments but revieved {values.Length}");
            }

            // If either binding has no value yet, UnsetValue is returned so the target uses its
            // fallback instead of throwing on the type check.
            if (values[0] == DependencyProperty.UnsetValue || values[1] == DependencyProperty.UnsetValue)
            {
                return DependencyProperty.UnsetValue;
            }

            if (values.Length != 2 || values[0] is TrackingSystemType == false || values[1] is TrackingSystemType == false)
            {
                throw new InvalidOperationException($"Both values must be of type {nameof(TrackingSystemType)} " +
                    $"but first was of type {values[0].GetType()} with value {values[0]}" +
                    $"and second was of type {values[1].GetType()} with value {values[1]}");
            }

            TrackingSystemType selectedSystemType = (TrackingSystemType)values[0];
            TrackingSystemType tabsSystemType = (TrackingSystemType)values[1];

            // Collapsed rather than Hidden, so unselected tabs take no layout space.
            return selectedSystemType == tabsSystemType ? Visibility.Visible : Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
