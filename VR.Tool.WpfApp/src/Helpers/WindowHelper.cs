/*
 * Attached property that closes a Window when its IsOpen value changes to false. Setting true does
 * nothing. Because the callback fires only on a change, the value must be true first for a later
 * false to close the window. Elements that are not Windows are ignored.
 */
using System.Windows;

namespace VR.Tool.WpfApp.Helpers;

public class WindowHelper
{
    public static readonly DependencyProperty IsOpenProperty =
        DependencyProperty.RegisterAttached("IsOpen", typeof(bool), typeof(WindowHelper),
            new PropertyMetadata(false, OnIsOpenChanged));

    public static void SetIsOpen(FrameworkElement element, bool value)
    {
        element.SetValue(IsOpenProperty, value);
    }

    public static bool GetIsOpen(FrameworkElement element)
    {
        return (bool)element.GetValue(IsOpenProperty);
    }

    private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (!(bool)e.NewValue && d is Window { } window)
        {
            window.Close();
        }
    }
}
