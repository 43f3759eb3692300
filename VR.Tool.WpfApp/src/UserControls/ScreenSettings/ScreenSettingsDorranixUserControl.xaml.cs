/*
 * Screen settings page whose markup binds to the view model passed to its constructor.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.ScreenSettings;

/// <summary>
/// Interaction logic for ScreenSettingsDorranixUserControl.xaml
/// </summary>
public partial class ScreenSettingsDorranixUserControl : UserControl
{
    public ScreenSettingsDorranixUserControl(ScreenSettingsViewModel viewModel)
    {
        // Set before InitializeComponent so elements built from the markup inherit it immediately.
        DataContext = viewModel;

        InitializeComponent();
    }
}
