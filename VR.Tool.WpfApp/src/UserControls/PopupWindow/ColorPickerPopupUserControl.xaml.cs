using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls.PopupWindow;

/// <summary>
/// Interaction logic for ColorPickerPopupUserControl.xaml
/// </summary>
public partial class ColorPickerPopupUserControl : UserControl
{
    /// <summary>
    /// No DataContext is set here, so the popup's content comes from the host that shows it.
    /// </summary>
    public ColorPickerPopupUserControl()
    {
        InitializeComponent();
    }
}
