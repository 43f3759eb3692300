/*
 * Firmware confirmation window. The injected view model becomes DataContext ahead of
 * InitializeComponent, so the bindings see it from the start.
 */
using System.Windows;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.PopupWindows
{
    /// <summary>
    /// Interaction logic for StandaloneFirmwareConfirmationWindow.xaml
    /// </summary>
    public partial class StandaloneFirmwareConfirmationWindow : Window
    {
        public StandaloneFirmwareConfirmationWindow(StandaloneFirmwareConfirmationWindowViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
