/*
 * Elletor overview view. Its DataContext is OverviewSettingsElletorViewModel, which is set before
 * its XAML is loaded.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.OverviewSettings;

public partial class OverviewSettingsElletorUserControl : UserControl
{
    public OverviewSettingsElletorUserControl(OverviewSettingsElletorViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
