/*
 * Hosts the connected-headset view for Dorranix headsets, bound to a ConnectedHeadsetViewModel
 * that is set as DataContext before InitializeComponent builds the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls
{
    /// <summary>
    /// Interaction logic for ConnectedHeadsetDorranixUserControl.xaml
    /// </summary>
    public partial class ConnectedHeadsetDorranixUserControl : UserControl
    {
        public ConnectedHeadsetDorranixUserControl(ConnectedHeadsetViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
