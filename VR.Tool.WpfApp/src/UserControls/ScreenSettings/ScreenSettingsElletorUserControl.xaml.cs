using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.ScreenSettings;

/// <summary>
/// Interaction logic for ScreenSettingsElletorUserControl.xaml
/// </summary>
public partial class ScreenSettingsElletorUserControl : UserControl
{
    /// <summary>
    /// Shares the screen settings view model type with the Dorranix variant.
    /// </summary>
    public ScreenSettingsElletorUserControl(ScreenSettingsViewModel viewModel)
    {
        DataContext = viewModel;

        InitializeComponent();
    }
}
