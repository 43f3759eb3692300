/*
 * Code-behind for a settings view bound to the ViconSettingsViewModel given to its constructor.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls;

public partial class ViconSettingsUserControl : UserControl
{
    public ViconSettingsUserControl(ViconSettingsViewModel viewModel)
    {
        // Set before the XAML loads so bindings resolve against it.
        DataContext = viewModel;
        InitializeComponent();
    }
}
