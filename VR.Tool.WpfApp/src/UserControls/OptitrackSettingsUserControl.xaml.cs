/*
 * Code-behind for a settings view that takes its OptitrackSettingsViewModel through the
 * constructor and binds to it.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls;

public partial class OptitrackSettingsUserControl : UserControl
{
    #region constructors

    public OptitrackSettingsUserControl(OptitrackSettingsViewModel viewModel)
    {
        // Set before InitializeComponent, so the XAML's bindings resolve against this model as
        // soon as they are created.
        DataContext = viewModel;
        InitializeComponent();
    }

    #endregion
}
