/*
 * Dorranix hands view. Its DataContext is set before InitializeComponent, so bindings resolve as
 * the XAML loads.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.HandsSettings;

public partial class HandsSettingsDorranixUserControl : UserControl
{
    public HandsSettingsDorranixUserControl(HandsSettingsViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
