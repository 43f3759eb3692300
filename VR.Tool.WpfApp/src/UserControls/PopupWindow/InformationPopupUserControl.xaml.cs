using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls.PopupWindow;

/// <summary>
/// Interaction logic for InformationPopupUserControl.xaml
/// </summary>
public partial class InformationPopupUserControl : UserControl
{
    /// <summary>
    /// The DataContext is inherited from the hosting popup.
    /// </summary>
    public InformationPopupUserControl()
    {
        InitializeComponent();
    }
}
