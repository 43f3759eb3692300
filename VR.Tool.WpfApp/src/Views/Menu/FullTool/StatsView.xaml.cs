/*
 * Binds the supplied StatsViewModel as DataContext ahead of InitializeComponent; with no
 * parameterless constructor, it cannot be created from markup alone.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels.FullTool; 

namespace VR.Tool.WpfApp.Views.Menu.FullTool
{
    /// <summary>
    /// Interaction logic for StatsView.xaml
    /// </summary>
    public partial class StatsView : UserControl
    {
        public StatsView(StatsViewModel viewModel)
        {
            this.DataContext = viewModel;

            InitializeComponent();
        }
    }
}
