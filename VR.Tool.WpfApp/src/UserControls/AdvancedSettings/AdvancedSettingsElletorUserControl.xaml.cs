/*
 * Code-behind that binds the given advanced settings view model to this control's view.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.AdvancedSettings;

public partial class AdvancedSettingsElletorUserControl : UserControl
{
    public AdvancedSettingsElletorUserControl(AdvancedSettingsViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
