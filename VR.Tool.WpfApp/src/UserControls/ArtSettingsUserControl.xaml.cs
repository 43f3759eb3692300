/*
 * Hosts the art settings view; the view model passed in becomes its DataContext before the XAML
 * loads, so bindings resolve against it.
 */
using System.Windows;
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls
{
    /// <summary>
    /// Interaction logic for ArtSettingsUserControl.xaml
    /// </summary>
    public partial class ArtSettingsUserControl : UserControl
    {
        public ArtSettingsUserControl(ArtSettingsViewModel viewModel)
        {
            this.DataContext = viewModel;
            InitializeComponent();
        }
    }
}
