/*
 * Wizard summary page whose code-behind only loads the markup and sets no data context of its own.
 */
using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls.Wizard.Dorranix;

/// <summary>
/// Interaction logic for DorranixWizardSummaryPageUserControl.xaml
/// </summary>
public partial class DorranixWizardSummaryPageUserControl : UserControl
{
    public DorranixWizardSummaryPageUserControl()
    {
        InitializeComponent();
    }
}
