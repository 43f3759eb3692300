/*
 * User control that takes a TemperatureViewModel at construction and makes it the DataContext
 * before its markup is loaded.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels.FullTool; 

namespace VR.Tool.WpfApp.Views.Menu.FullTool
{
    /// <summary>
    /// Interaction logic for TemperatureView.xaml
    /// </summary>
    public partial class TemperatureView : UserControl
    {
        public TemperatureView(TemperatureViewModel viewModel)
        {
            this.DataContext = viewModel;

            InitializeComponent();
        }
    }
}
