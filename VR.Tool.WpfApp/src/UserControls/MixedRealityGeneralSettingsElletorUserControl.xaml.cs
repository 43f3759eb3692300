/*
 * WPF view for general mixed-reality settings that binds to its view model and passes its own
 * visibility to that view model whenever the visibility changes.
 */
using System.Windows;
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;
using Selvelix.WPF.Utils.Helpers;

namespace VR.Tool.WpfApp.UserControls;

public partial class MixedRealityGeneralSettingsElletorUserControl : UserControl
{
    public MixedRealityGeneralSettingsElletorUserControl(MixedRealityGeneralSettingsViewModel viewModel)
    {
        DataContext = ViewModel = viewModel;
        InitializeComponent();
    }

    /// <summary>
    /// Held separately from DataContext, so the visibility handler has a typed reference to the
    /// view model.
    /// </summary>
    public MixedRealityGeneralSettingsViewModel ViewModel { get; }

    /// <summary>
    /// Copies the control's IsVisible into the view model on each visibility change.
    /// </summary>
    private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        ViewModel.IsVisible = IsVisible;
    }
}
