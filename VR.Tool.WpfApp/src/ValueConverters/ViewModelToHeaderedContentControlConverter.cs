/*
 * Works only from target to source: given a HeaderedContentControl, it returns the DataContext of
 * the control's content, which is the view model. Convert throws, so the binding must never
 * convert from source to target.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Selvelix.WPF.Utils.ViewModels;

namespace VR.Tool.WpfApp.ValueConverters;

[ValueConversion(typeof(ViewModelBase), typeof(HeaderedContentControl))]
public class ViewModelToHeaderedContentControlConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if(value is HeaderedContentControl headeredContentControl
            && headeredContentControl.Content is FrameworkElement contentAsFrameworkElement)
        {
            return contentAsFrameworkElement.DataContext;
        }

        // Binding.DoNothing leaves the source property unchanged when the value is not a headered
        // control holding a FrameworkElement.
        return Binding.DoNothing;
    }
}
