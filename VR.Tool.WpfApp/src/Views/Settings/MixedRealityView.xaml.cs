/*
 * TabControl that can only be built with its view model, which becomes the DataContext before the
 * XAML content loads.
 */
using VR.Tool.WpfApp.ViewModels;
using System.Windows.Controls;

namespace VR.Tool.WpfApp.Views.Settings;

/// <summary>
/// Interaction logic for MixedRealityView.xaml
/// </summary>
public partial class MixedRealityView : TabControl
{
    public MixedRealityView(MixedRealityViewModel viewModel)
    {
        this.DataContext = viewModel;
        InitializeComponent();
    }
}
