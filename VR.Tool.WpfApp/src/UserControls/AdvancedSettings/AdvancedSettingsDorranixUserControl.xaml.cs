/*
 * Code-behind that binds the given advanced settings view model to this control's view.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.AdvancedSettings;

public partial class AdvancedSettingsDorranixUserControl : UserControl
{
    public AdvancedSettingsDorranixUserControl(AdvancedSettingsViewModel viewModel)
    {
        // The view model is assigned before InitializeComponent, so bindings have their data when
        // the view is built.
        DataContext = viewModel;
        InitializeComponent();
    }
}
