using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls.FullTool.Qa;

/// <summary>
/// Has no view model of its own: the Ov580 region of the QA view hands it QaViewModel.QaOv580ViewModel.
/// </summary>
public partial class QaOv580UserControl : UserControl
{
    public QaOv580UserControl()
    {
        InitializeComponent();
    }
}
