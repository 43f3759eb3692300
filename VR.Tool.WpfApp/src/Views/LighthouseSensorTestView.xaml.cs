using System.Windows;

namespace VR.Tool.WpfApp.Views;

/// <summary>
/// Interaction logic for LighthouseSensorTestView.xaml
/// </summary>
public partial class LighthouseSensorTestView : Window
{
    public LighthouseSensorTestView()
    {
        InitializeComponent();
    }
}
