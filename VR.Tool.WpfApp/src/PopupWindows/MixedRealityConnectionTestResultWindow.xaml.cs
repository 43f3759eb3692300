/*
 * Popup window whose bindings come from the injected view model. DataContext is set before
 * InitializeComponent, so the XAML bindings resolve against the view model when they are first
 * built.
 */
using Microsoft.Extensions.DependencyInjection;
using System.Windows;
using Selvelix.WPF.Utils.Windows;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.PopupWindows
{
    /// <summary>
    /// Interaction logic for MixedRealityConnectionTestResultWindow.xaml
    /// </summary>
    public partial class MixedRealityConnectionTestResultWindow : Window
    {
        public MixedRealityConnectionTestResultWindow(MixedRealityConnectionTestResultViewModel viewModel)
        {
            DataContext = viewModel;

            InitializeComponent();
        }
    }
}
