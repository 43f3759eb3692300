/*
 * User control bound to a TestingViewModel; the constructor stores the view model in a field and
 * also makes it the DataContext before the markup loads.
 */
using System.Windows;
using System.Windows.Controls;
using VR.Tool.WpfApp.Localization; 
using VR.Tool.WpfApp.ViewModels.FullTool; 

namespace VR.Tool.WpfApp.Views.Menu.FullTool
{
    /// <summary>
    /// Interaction logic for TestingView.xaml
    /// </summary>
    public partial class TestingView : UserControl
    {
        private TestingViewModel _viewModel;

        public TestingView(TestingViewModel viewModel)
        {
            this.DataContext = _viewModel = viewModel;

            InitializeComponent();
        }
    }
}
