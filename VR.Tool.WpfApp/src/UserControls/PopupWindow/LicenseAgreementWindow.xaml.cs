using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls.PopupWindow;

/// <summary>
/// Interaction logic for LicenseAgreementWindow.xaml
/// </summary>
public partial class LicenseAgreementWindow : UserControl
{
    /// <summary>
    /// Despite its name this is a UserControl, not a Window, and it inherits its DataContext from
    /// its host.
    /// </summary>
    public LicenseAgreementWindow()
    {
        InitializeComponent();
    }
}
