/*
 * Tab control whose content comes from its markup; the constructor taking a FullToolViewModel sets
 * it as DataContext first, while the parameterless one relies on inheritance.
 */
using System.Windows;
using System.Windows.Controls;
using VR.Tool.WpfApp.Localization; 
using VR.Tool.WpfApp.ViewModels; 

namespace VR.Tool.WpfApp.Views.Menu.FullTool
{
    /// <summary>
    /// Interaction logic for FullToolView.xaml
    /// </summary>
    public partial class FullToolView : TabControl
    {
        public FullToolView()
        {
            InitializeComponent();
        }

        public FullToolView(FullToolViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }   
    }
}
