/*
 * Code-behind that takes a FirmwareSettingsViewModel through the constructor and sets it as
 * DataContext before InitializeComponent, so bindings created there see it.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.FirmwareSettings;

/// <summary>
///     Interaction logic for FirmwareSettingsUserControlDorranix.xaml
/// </summary>
public partial class FirmwareSettingsUserControlDorranix : UserControl
{
    public FirmwareSettingsUserControlDorranix(FirmwareSettingsViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
