/*
 * Code-behind for a drivers wizard page that only loads its XAML.
 */
using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls.Wizard.VRG;

/// <summary>
///     Interaction logic for VrgWizardDriversPageUserControl.xaml
/// </summary>
public partial class VrgWizardDriversPageUserControl : UserControl
{
    public VrgWizardDriversPageUserControl()
    {
        InitializeComponent();
    }
}
