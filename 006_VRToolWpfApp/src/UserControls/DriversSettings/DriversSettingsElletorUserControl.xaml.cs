using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels.Vrg;

namespace VR.Tool.WpfApp.UserControls.DriversSettings;

/// <summary>
///     Interaction logic for DriversSettingsVrgUserControl.xaml
/// </summary>
public partial class DriversSettingsVrgUserControl : UserControl
{
    /// <summary>
    /// DataContext is set before InitializeComponent so bindings created during load resolve
    /// against the view model.
    /// </summary>
    public DriversSettingsVrgUserControl(DriversSettingsVrgViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
