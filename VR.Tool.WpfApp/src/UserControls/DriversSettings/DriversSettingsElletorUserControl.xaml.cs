/*
 * Code-behind that takes a DriversSettingsVrgViewModel through the constructor and sets it as
 * DataContext before InitializeComponent, so bindings created there see it.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels.Vrg;

namespace VR.Tool.WpfApp.UserControls.DriversSettings;

/// <summary>
///     Interaction logic for DriversSettingsElletorUserControl.xaml
/// </summary>
public partial class DriversSettingsElletorUserControl : UserControl
{
    public DriversSettingsElletorUserControl(DriversSettingsVrgViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
