using System.Windows.Controls;

namespace VR.Tool.WpfApp.Views.Menu;

/// <summary>
/// Interaction logic for ExploreView.xaml
/// </summary>
public partial class ExploreView : UserControl
{
    public ExploreView()
    {
        InitializeComponent();
    }
}
