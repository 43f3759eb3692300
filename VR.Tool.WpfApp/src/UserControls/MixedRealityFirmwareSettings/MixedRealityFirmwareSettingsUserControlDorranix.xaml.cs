/*
 * Dorranix mixed reality firmware view. The constructor's view model becomes DataContext before
 * InitializeComponent, so bindings find it while loading.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.MixedRealityFirmwareSettings;

public partial class MixedRealityFirmwareSettingsUserControlDorranix : UserControl
{
    public MixedRealityFirmwareSettingsUserControlDorranix(MixedRealityFirmwareSettingsViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
