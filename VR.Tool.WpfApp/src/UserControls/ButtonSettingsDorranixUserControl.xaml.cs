/*
 * Hosts the button settings view for Dorranix headsets; the injected view model becomes the
 * DataContext before InitializeComponent, so XAML bindings find it from the start.
 */
using System.Windows;
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls
{
    /// <summary>
    /// Interaction logic for ButtonSettingsDorranixUserControl.xaml
    /// </summary>
    public partial class ButtonSettingsDorranixUserControl : UserControl
    {
        public ButtonSettingsDorranixUserControl(ButtonSettingsDorranixViewModel viewModel)
        {
            this.DataContext = viewModel;
            InitializeComponent();
        }
    }
}
