/*
 * WPF view for exposure settings that binds to an ExposureViewModel its creator passes in.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;
using Selvelix.WPF.Utils.Helpers;

namespace VR.Tool.WpfApp.UserControls;

public partial class ExposureSettingsElletorUserControl : UserControl
{
    public ExposureSettingsElletorUserControl(ExposureViewModel viewModel)
    {
        // The DataContext is assigned before InitializeComponent, so the markup's bindings resolve
        // against it from the start.
        DataContext = viewModel;
        InitializeComponent();
    }
}
