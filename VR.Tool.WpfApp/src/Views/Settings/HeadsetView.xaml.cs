using System.Windows.Controls;

namespace VR.Tool.WpfApp.Views.Settings;

/// <summary>
/// Interaction logic for HeadsetView.xaml
/// </summary>
public partial class HeadsetView : TabControl
{
    public HeadsetView()
    {
        InitializeComponent();
    }
}
