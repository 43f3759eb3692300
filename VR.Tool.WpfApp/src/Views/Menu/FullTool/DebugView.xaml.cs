/*
 * Requires a DebugViewModel at construction and sets it as DataContext before InitializeComponent,
 * so markup bindings resolve against it from the start.
 */
using System.Windows;
using System.Windows.Controls;
using VR.Tool.WpfApp.Localization; 
using VR.Tool.WpfApp.ViewModels.FullTool; 

namespace VR.Tool.WpfApp.Views.Menu.FullTool
{
    /// <summary>
    /// Interaction logic for DebugView.xaml
    /// </summary>
    public partial class DebugView : UserControl
    {
        public DebugView(DebugViewModel viewModel)
        {
            DataContext = viewModel;

            InitializeComponent();
        }
    }
}
