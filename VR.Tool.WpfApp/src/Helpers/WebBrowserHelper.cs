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
        // NavigateToString refuses empty text, so empty text shows an empty page.
        var html = (string)e.NewValue;
        ((WebBrowser)d).NavigateToString(string.IsNullOrEmpty(html) ? "<html></html>" : html);
    }
}
