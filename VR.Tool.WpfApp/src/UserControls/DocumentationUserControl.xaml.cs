/*
 * Code-behind for a WPF view whose hyperlinks open outside the app.
 */
using System.Windows.Controls;
using System.Diagnostics;
using System.Windows;
using System;

namespace VR.Tool.WpfApp.UserControls;

public partial class DocumentationUserControl : UserControl
{
    public DocumentationUserControl()
    {
        InitializeComponent();
    }

    private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
    {
        // Setting UseShellExecute lets the shell choose the default handler for the URI, rather
        // than starting the URI as a program file.
        Process.Start(new ProcessStartInfo
        {
            FileName = e.Uri.ToString(),
            UseShellExecute = true
        });
    }
}
