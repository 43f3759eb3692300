/*
 * Hosts the device overview view; no view model is passed in, so any DataContext is inherited from
 * the parent or set in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls
{
    /// <summary>
    /// Interaction logic for DeviceOverviewUserControl.xaml
    /// </summary>
    public partial class DeviceOverviewUserControl : UserControl
    {
        public DeviceOverviewUserControl()
        {
            InitializeComponent();
        }
    }
}
