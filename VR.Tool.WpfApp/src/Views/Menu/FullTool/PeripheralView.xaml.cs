/*
 * User control whose only constructor binds the given PeripheralViewModel as DataContext, set
 * before the markup loads so bindings see it immediately.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels.FullTool; 

namespace VR.Tool.WpfApp.Views.Menu.FullTool
{
    /// <summary>
    /// Interaction logic for PeripheralView.xaml
    /// </summary>
    public partial class PeripheralView : UserControl
    {
        public PeripheralView(PeripheralViewModel viewModel)
        {
            DataContext = viewModel;

            InitializeComponent();
        }
    }
}
