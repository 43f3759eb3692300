using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.VirtualDesktopSettings;

/// <summary>
/// Interaction logic for VirtualDesktopSettingsUserControlElletor.xaml
/// </summary>
public partial class VirtualDesktopSettingsUserControlElletor : UserControl
{
    /// <summary>
    /// Same view model type as the Dorranix variant, so settings edited on either page go through
    /// the same logic.
    /// </summary>
    public VirtualDesktopSettingsUserControlElletor(VirtualDesktopSettingsViewModel viewModel)
    {
        DataContext = viewModel;

        InitializeComponent();
    }
}
