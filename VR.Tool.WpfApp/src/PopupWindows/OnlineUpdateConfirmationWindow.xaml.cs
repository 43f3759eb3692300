/*
 * Update confirmation window. Its view model is assigned as DataContext before the XAML is loaded,
 * so bindings find it at once.
 */
using System.Windows;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.PopupWindows
{
    /// <summary>
    /// Interaction logic for OnlineUpdateConfirmationWindow.xaml
    /// </summary>
    public partial class OnlineUpdateConfirmationWindow : Window
    {
        public OnlineUpdateConfirmationWindow(OnlineUpdateConfirmationWindowViewModel viewModel)
        {
            DataContext = viewModel;

            InitializeComponent();
        }
    }
}
