/*
 * WPF view for IMU settings that binds to its view model and gives that view model a coordinate
 * system drawn in the view's 3D viewport.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;
using VR.Tool.WpfApp.Graphics;
using Selvelix.WPF.Utils.Helpers;

namespace VR.Tool.WpfApp.UserControls;

public partial class ImuSettingsUserControl : UserControl
{
    public ImuSettingsUserControl(ImuSettingsViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();

        // MainViewport exists only after InitializeComponent, so this step must come after that
        // call.
        var system = new CoordinatesSystem(MainViewport);
        viewModel.InitCoordinateSystem(system);
    }
}
