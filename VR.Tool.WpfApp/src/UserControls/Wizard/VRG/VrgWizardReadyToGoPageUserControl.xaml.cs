/*
 * Code-behind for a final wizard page that only loads its XAML, so its view model comes from its
 * host or markup.
 */
using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls.Wizard.VRG;

/// <summary>
///     Interaction logic for VrgWizardReadyToGoPageUserControl.xaml
/// </summary>
public partial class VrgWizardReadyToGoPageUserControl : UserControl
{
    public VrgWizardReadyToGoPageUserControl()
    {
        InitializeComponent();
    }
}
