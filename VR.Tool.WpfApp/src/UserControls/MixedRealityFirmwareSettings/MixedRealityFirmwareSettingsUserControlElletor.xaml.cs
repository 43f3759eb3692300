/*
 * Elletor mixed reality firmware view. It shares MixedRealityFirmwareSettingsViewModel with the
 * Dorranix control but uses its own XAML layout.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.MixedRealityFirmwareSettings;

public partial class MixedRealityFirmwareSettingsUserControlElletor : UserControl
{
    public MixedRealityFirmwareSettingsUserControlElletor(MixedRealityFirmwareSettingsViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
