/*
 * Code-behind for a tracking-system wizard page that only loads its XAML.
 */
using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls;

public partial class WizardTrackingSystemPageUserControl : UserControl
{
    #region constructors

    public WizardTrackingSystemPageUserControl()
    {
        InitializeComponent();
    }

    #endregion
}
