using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls.PopupWindow;

/// <summary>
/// Interaction logic for DecisionPopupUserControl.xaml
/// </summary>
public partial class DecisionPopupUserControl : UserControl
{
    /// <summary>
    /// The DataContext is inherited from the hosting popup.
    /// </summary>
    public DecisionPopupUserControl()
    {
        InitializeComponent();
    }
}
