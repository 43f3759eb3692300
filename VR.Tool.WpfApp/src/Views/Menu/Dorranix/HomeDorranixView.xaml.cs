/*
 * User control with two constructors: the parameterless one leaves DataContext to be inherited or
 * set later, while the other binds the given view model before the markup loads.
 */
using System.Windows;
using System.Windows.Controls;
using VR.Tool.WpfApp.Localization; 
using VR.Tool.WpfApp.ViewModels.Dorranix; 

namespace VR.Tool.WpfApp.Views.Menu.Dorranix
{
    /// <summary>
    /// Interaction logic for HomeDorranixView.xaml
    /// </summary>
    public partial class HomeDorranixView : UserControl
    {
        public HomeDorranixView()
        {
            InitializeComponent();
        }

        public HomeDorranixView(HomeDorranixViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
