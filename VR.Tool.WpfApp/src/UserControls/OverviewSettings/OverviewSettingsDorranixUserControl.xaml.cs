/*
 * Dorranix overview view. Unlike the shared views it takes the Dorranix-specific
 * OverviewSettingsDorranixViewModel.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.OverviewSettings;

public partial class OverviewSettingsDorranixUserControl : UserControl
{
    public OverviewSettingsDorranixUserControl(OverviewSettingsDorranixViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
