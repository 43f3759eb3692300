using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.SoundSettings;

/// <summary>
/// Interaction logic for ElletorSoundSettingsUserControl.xaml
/// </summary>
public partial class ElletorSoundSettingsUserControl : UserControl
{
    /// <summary>
    /// Uses the same view model type as the Dorranix sound page; only the markup differs.
    /// </summary>
    public ElletorSoundSettingsUserControl(SoundSettingsViewModel viewModel)
    {
        DataContext = viewModel;

        InitializeComponent();
    }
}
