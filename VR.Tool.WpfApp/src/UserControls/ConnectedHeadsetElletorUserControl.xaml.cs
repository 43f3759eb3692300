using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.UserControls
{
    /// <summary>
    /// Interaction logic for ConnectedHeadsetElletorUserControl.xaml
    /// </summary>
    public partial class ConnectedHeadsetElletorUserControl : UserControl
    {
        public ConnectedHeadsetElletorUserControl(ConnectedHeadsetViewModel viewModel)
        {
            DataContext = viewModel;

            InitializeComponent();
        }

        /// <summary>
        /// We have chosen to have only horizontal IPD control (instead of having left and right eye),
        /// so all the view needs to see is just one slider for both eyes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Slider_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            var vm = (ConnectedHeadsetViewModel)this.DataContext;

            vm.RightIpd.Value = vm.LeftIpd.Value;
        }
    }
}
