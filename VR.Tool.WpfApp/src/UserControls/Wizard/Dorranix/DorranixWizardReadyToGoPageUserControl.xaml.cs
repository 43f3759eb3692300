/*
 * Code-behind for a wizard completion page that loads its XAML and opens the links it contains
 * outside the application.
 */
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace VR.Tool.WpfApp.UserControls.Wizard.Dorranix;

/// <summary>
///     Interaction logic for DorranixWizardReadyToGoPageUserControl.xaml
/// </summary>
public partial class DorranixWizardReadyToGoPageUserControl : UserControl
{
    public DorranixWizardReadyToGoPageUserControl()
    {
        InitializeComponent();
    }

    private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
    {
        // UseShellExecute lets the operating system open the URI with its default handler, such as
        // a browser, instead of treating it as an executable path.
        Process.Start(new ProcessStartInfo
        {
            FileName = e.Uri.ToString(),
            UseShellExecute = true
        });
    }
}
