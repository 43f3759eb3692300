using System.Windows.Controls;

namespace VR.Tool.WpfApp.Views.Settings;

/// <summary>
/// Interaction logic for TrackingView.xaml
/// </summary>
public partial class TrackingView : TabControl
{
    public TrackingView()
    {
        InitializeComponent();
    }
}
