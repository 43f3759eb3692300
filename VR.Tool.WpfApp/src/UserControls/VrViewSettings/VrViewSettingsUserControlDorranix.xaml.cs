/*
 * VR view settings page whose markup binds to the view model passed to its constructor.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.VrViewSettings;

/// <summary>
/// Interaction logic for VrViewSettingsUserControlDorranix.xaml
/// </summary>
public partial class VrViewSettingsUserControlDorranix : UserControl
{
    public VrViewSettingsUserControlDorranix(VrViewSettingsViewModel viewModel)
    {
        // Set before InitializeComponent so elements built from the markup inherit it immediately.
        DataContext = viewModel;

        InitializeComponent();
    }
}
