/*
 * Code-behind for a wizard connection page that only loads its XAML, so any view model must come
 * from its host or markup.
 */
using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls.Wizard.Dorranix;

/// <summary>
///     Interaction logic for DorranixWizardConnectionPageUserControl.xaml
/// </summary>
public partial class DorranixWizardConnectionPageUserControl : UserControl
{
    public DorranixWizardConnectionPageUserControl()
    {
        InitializeComponent();
    }
}
