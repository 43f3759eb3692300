/*
 * TabControl settings view; the view-model constructor sets DataContext before
 * InitializeComponent, so bindings resolve against it from the start.
 */
using VR.Tool.WpfApp.ViewModels;
using System.Windows.Controls;

namespace VR.Tool.WpfApp.Views.Menu;

/// <summary>
/// Interaction logic for SettingsView.xaml
/// </summary>
public partial class SettingsView : TabControl
{
    public SettingsView()
    {
        InitializeComponent();
    }

    public SettingsView(SettingsViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
