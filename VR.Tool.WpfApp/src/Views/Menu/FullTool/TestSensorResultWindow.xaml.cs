/*
 * Window bound to a SensorTestResponseViewModel; here DataContext is assigned after
 * InitializeComponent, so bindings first resolve against nothing and then update.
 */
using System.Windows;
using VR.Tool.WpfApp.ViewModels.FullTool; 

namespace VR.Tool.WpfApp.Views.Menu.FullTool
{
    /// <summary>
    /// Interaction logic for TestSensorResultWindow.xaml
    /// </summary>
    public partial class TestSensorResultWindow : Window
    {
        public TestSensorResultWindow(SensorTestResponseViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
        }
    }
}
