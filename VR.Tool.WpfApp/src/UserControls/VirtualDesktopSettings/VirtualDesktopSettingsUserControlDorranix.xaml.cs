/*
 * Virtual desktop settings page; the constructor's view model becomes the data context for all
 * bindings in its markup.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.VirtualDesktopSettings;

/// <summary>
/// Interaction logic for VirtualDesktopSettingsUserControlDorranix.xaml
/// </summary>
public partial class VirtualDesktopSettingsUserControlDorranix : UserControl
{
    public VirtualDesktopSettingsUserControlDorranix(VirtualDesktopSettingsViewModel viewModel)
    {
        // Assigned before InitializeComponent so elements created from the markup inherit it from
        // the start.
        DataContext = viewModel;

        InitializeComponent();
    }
}
