/*
 * Code-behind for a hardware-check wizard page that only loads its XAML.
 */
using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls.Wizard.Dorranix;

public partial class DorranixWizardHardwareCheckUserControl : UserControl
{
    public DorranixWizardHardwareCheckUserControl()
    {
        InitializeComponent();
    }
}
