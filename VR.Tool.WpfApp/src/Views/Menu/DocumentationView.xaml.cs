using System.Windows.Controls;


namespace VR.Tool.WpfApp.Views.Menu;

/// <summary>
/// Interaction logic for DocumentationView.xaml
/// </summary>
public partial class DocumentationView : UserControl
{
    public DocumentationView()
    {
        InitializeComponent();
    }
}
