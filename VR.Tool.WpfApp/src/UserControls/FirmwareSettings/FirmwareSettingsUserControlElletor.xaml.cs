/*
 * Code-behind that sets the injected FirmwareSettingsViewModel as DataContext before
 * InitializeComponent, so bindings created while loading the XAML see it.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.FirmwareSettings;

/// <summary>
///     Interaction logic for FirmwareSettingsUserControlElletor.xaml
/// </summary>
public partial class FirmwareSettingsUserControlElletor : UserControl
{
    public FirmwareSettingsUserControlElletor(FirmwareSettingsViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
