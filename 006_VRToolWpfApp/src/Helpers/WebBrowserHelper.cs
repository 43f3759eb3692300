using System.Windows;
using System.Windows.Controls;

namespace VR.Tool.WpfApp.Helpers;

/// <summary>
/// Shows bound HTML text, such as ConvertJsonToHtmlHelper's output or release notes, in a WebBrowser.
/// </summary>
public class WebBrowserHelper
{
    public static readonly DependencyProperty HtmlProperty =
        DependencyProperty.RegisterAttached("Html", typeof(string), typeof(WebBrowserHelper),
            new PropertyMetadata(null, OnHtmlChanged));

    public static void SetHtml(WebBrowser element, string value)
    {
        element.SetValue(HtmlProperty, value);
    }

    public static string GetHtml(WebBrowser element)
    {
        return (string)element.GetValue(HtmlProperty);
    }

    private static void OnHtmlChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((WebBrowser)d).NavigateToString((string)e.NewValue ?? string.Empty);
    }
}
