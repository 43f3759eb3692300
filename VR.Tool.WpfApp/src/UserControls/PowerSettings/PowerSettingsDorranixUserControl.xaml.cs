/*
 * Power settings page whose markup binds to the view model passed to its constructor.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.PowerSettings;

/// <summary>
/// Interaction logic for PowerSettingsDorranixUserControl.xaml
/// </summary>
public partial class PowerSettingsDorranixUserControl : UserControl
{
    public PowerSettingsDorranixUserControl(PowerSettingsViewModel viewModel)
    {
        // Set before InitializeComponent so elements built from the markup inherit it immediately.
        DataContext = viewModel;

        InitializeComponent();
    }
}
