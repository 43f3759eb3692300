/*
 * Hosts the broadcast settings view, with the injected view model as DataContext, set before the
 * XAML loads.
 */
using System.Windows;
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls
{
    public partial class BroadcastSettingsUserControl : UserControl
    {
        public BroadcastSettingsUserControl(BroadcastSettingsViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
