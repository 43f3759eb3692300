/*
 * Code-behind for a settings view bound to the PolhemusSettingsViewModel it receives through the
 * constructor.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls;

public partial class PolhemusSettingsUserControl : UserControl
{
    public PolhemusSettingsUserControl(PolhemusSettingsViewModel viewModel)
    {
        // Assigned before the XAML loads, so bindings see the model from their creation.
        DataContext = viewModel;
        InitializeComponent();
    }
}
