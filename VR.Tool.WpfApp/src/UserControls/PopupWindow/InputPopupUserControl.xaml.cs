using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls.PopupWindow;

/// <summary>
/// Interaction logic for InputPopupUserControl.xaml
/// </summary>
public partial class InputPopupUserControl : UserControl
{
    /// <summary>
    /// The DataContext is inherited from the hosting popup.
    /// </summary>
    public InputPopupUserControl()
    {
        InitializeComponent();
    }
}
