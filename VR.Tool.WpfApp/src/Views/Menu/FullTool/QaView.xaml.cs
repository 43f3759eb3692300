/*
 * User control built only with a QaViewModel, which is assigned as DataContext before
 * InitializeComponent creates the markup's bindings.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels.FullTool.Qa; 

namespace VR.Tool.WpfApp.Views.Menu.FullTool
{
    /// <summary>
    /// Interaction logic for QaView.xaml
    /// </summary>
    public partial class QaView : UserControl
    {
        public QaView(QaViewModel viewModel)
        {
            DataContext = viewModel;

            InitializeComponent();
        }
    }
}
