using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls.PopupWindow;

/// <summary>
/// Interaction logic for LargeTextPopupUserControl.xaml
/// </summary>
public partial class LargeTextPopupUserControl : UserControl
{
    /// <summary>
    /// The DataContext is inherited from the hosting popup.
    /// </summary>
    public LargeTextPopupUserControl()
    {
        InitializeComponent();
    }
}
