/*
 * Code-behind that takes a DriversSettingsDorranixViewModel through the constructor and sets it as
 * DataContext before InitializeComponent, so bindings created there see it.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels.Dorranix;

namespace VR.Tool.WpfApp.UserControls.DriversSettings;

/// <summary>
///     Interaction logic for DriversSettingsDorranixUserControl.xaml
/// </summary>
public partial class DriversSettingsDorranixUserControl : UserControl
{
    public DriversSettingsDorranixUserControl(DriversSettingsDorranixViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
