using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.FirmwareSettings;

/// <summary>
///     Interaction logic for FirmwareSettingsUserControlVrg.xaml
/// </summary>
public partial class FirmwareSettingsUserControlVrg : UserControl
{
    /// <summary>
    /// DataContext is set before InitializeComponent so bindings created while the XAML loads see
    /// the view model immediately.
    /// </summary>
    public FirmwareSettingsUserControlVrg(FirmwareSettingsViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
