/*
 * Elletor hands view. It binds the same HandsSettingsViewModel type as the Dorranix one, through
 * its own XAML.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.HandsSettings;

public partial class HandsSettingsElletorUserControl : UserControl
{
    public HandsSettingsElletorUserControl(HandsSettingsViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
