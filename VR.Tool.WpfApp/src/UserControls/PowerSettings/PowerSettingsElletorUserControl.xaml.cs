using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.PowerSettings;

/// <summary>
/// Interaction logic for PowerSettingsElletorUserControl.xaml
/// </summary>
public partial class PowerSettingsElletorUserControl : UserControl
{
    /// <summary>
    /// Shares the power settings view model type with the Dorranix variant.
    /// </summary>
    public PowerSettingsElletorUserControl(PowerSettingsViewModel viewModel)
    {
        DataContext = viewModel;

        InitializeComponent();
    }
}
