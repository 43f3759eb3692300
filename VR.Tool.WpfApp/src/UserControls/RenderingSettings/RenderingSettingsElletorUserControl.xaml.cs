using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.RenderingSettings;

/// <summary>
/// Interaction logic for RenderingSettingsElletorUserControl.xaml
/// </summary>
public partial class RenderingSettingsElletorUserControl : UserControl
{
    /// <summary>
    /// Same view model type as the Dorranix rendering page; only the layout is variant specific.
    /// </summary>
    public RenderingSettingsElletorUserControl(RenderingSettingsViewModel viewModel)
    {
        DataContext = viewModel;

        InitializeComponent();
    }
}
