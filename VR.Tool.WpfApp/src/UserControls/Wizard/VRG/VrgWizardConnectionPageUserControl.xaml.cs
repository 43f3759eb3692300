/*
 * Code-behind for a connection wizard page that only loads its XAML, so its view model comes from
 * its host or markup.
 */
using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls.Wizard.VRG;

/// <summary>
///     Interaction logic for VrgWizardConnectionPageUserControl.xaml
/// </summary>
public partial class VrgWizardConnectionPageUserControl : UserControl
{
    public VrgWizardConnectionPageUserControl()
    {
        InitializeComponent();
    }
}
