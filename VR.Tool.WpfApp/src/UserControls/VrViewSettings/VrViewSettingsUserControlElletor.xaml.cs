using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.VrViewSettings;

/// <summary>
/// Interaction logic for VrViewSettingsUserControlElletor.xaml
/// </summary>
public partial class VrViewSettingsUserControlElletor : UserControl
{
    /// <summary>
    /// Shares the view model type with the Dorranix page; only the XAML layout differs between the
    /// two headset variants.
    /// </summary>
    public VrViewSettingsUserControlElletor(VrViewSettingsViewModel viewModel)
    {
        DataContext = viewModel;

        InitializeComponent();
    }
}
