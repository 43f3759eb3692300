/*
 * Sound settings page whose markup binds to the view model passed to its constructor.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.SoundSettings;

/// <summary>
/// Interaction logic for DorranixSoundSettingsUserControl.xaml
/// </summary>
public partial class DorranixSoundSettingsUserControl : UserControl
{
    public DorranixSoundSettingsUserControl(SoundSettingsViewModel viewModel)
    {
        // Set before InitializeComponent so elements built from the markup inherit it immediately.
        DataContext = viewModel;

        InitializeComponent();
    }
}
