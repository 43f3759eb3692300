using System.Windows.Controls;

namespace VR.Tool.WpfApp.Views.Settings;

/// <summary>
/// Interaction logic for SoftwareView.xaml
/// </summary>
public partial class SoftwareView : TabControl
{
    public SoftwareView()
    {
        InitializeComponent();
    }
}
