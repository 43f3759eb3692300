/*
 * Code-behind that sets the given EyesSettingsViewModel as DataContext, then runs
 * InitializeComponent to load the markup.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.EyesSettings;

public partial class EyesSettingsDorranixUserControl : UserControl
{
    public EyesSettingsDorranixUserControl(EyesSettingsViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
