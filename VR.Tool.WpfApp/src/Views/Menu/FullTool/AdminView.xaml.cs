/*
 * User control that can only be created with an AdminViewModel, which becomes its DataContext
 * before the markup is loaded and its bindings created.
 */
using System.Windows;
using System.Windows.Controls;
using VR.Tool.WpfApp.Localization; 
using VR.Tool.WpfApp.ViewModels.FullTool; 

namespace VR.Tool.WpfApp.Views.Menu.FullTool
{
    /// <summary>
    /// Interaction logic for AdminView.xaml
    /// </summary>
    public partial class AdminView : UserControl
    {
        public AdminView(AdminViewModel viewModel)
        {
            DataContext = viewModel;

            InitializeComponent();
        }
    }
}
