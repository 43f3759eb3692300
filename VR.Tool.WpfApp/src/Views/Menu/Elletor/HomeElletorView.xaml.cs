/*
 * User control that either takes its DataContext from its parent, through the parameterless
 * constructor, or binds the given HomeVrgViewModel before its markup loads.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.Localization; 
using VR.Tool.WpfApp.ViewModels.Vrg; 

namespace VR.Tool.WpfApp.Views.Menu.Elletor
{
    /// <summary>
    /// Interaction logic for HomeElletorView.xaml
    /// </summary>
    public partial class HomeElletorView : UserControl
    {
        public HomeElletorView()
        {
            InitializeComponent();
        }

        public HomeElletorView(HomeVrgViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }     
    }
}
