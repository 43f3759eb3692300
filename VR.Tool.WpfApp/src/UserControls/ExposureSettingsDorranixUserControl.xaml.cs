/*
 * WPF view for exposure settings that binds to an ExposureViewModel its creator passes in.
 */
using System.Windows.Controls;
using System.Windows;
using VR.Tool.WpfApp.ViewModels;
using Selvelix.WPF.Utils.Helpers;

namespace VR.Tool.WpfApp.UserControls;

public partial class ExposureSettingsDorranixUserControl : UserControl
{
    public ExposureSettingsDorranixUserControl(ExposureViewModel viewModel)
    {
        // The DataContext is set before the markup loads, so bindings find the view model as soon
        // as they are created.
        DataContext = viewModel;
        InitializeComponent();
    }
}
