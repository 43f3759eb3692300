/*
 * Code-behind for a welcome page that only loads its XAML.
 */
using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls;

public partial class DorranixWelcomePageUserControl : UserControl
{
    public DorranixWelcomePageUserControl()
    {
        InitializeComponent();
    }
}
