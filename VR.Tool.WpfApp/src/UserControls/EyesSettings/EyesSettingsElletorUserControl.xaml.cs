/*
 * Code-behind that sets the injected EyesSettingsViewModel as DataContext before
 * InitializeComponent, so bindings created while loading the XAML see it.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls.EyesSettings;

/// <summary>
///     Interaction logic for EyesSettingsElletorUserControl.xaml
/// </summary>
public partial class EyesSettingsElletorUserControl : UserControl
{
    public EyesSettingsElletorUserControl(EyesSettingsViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
