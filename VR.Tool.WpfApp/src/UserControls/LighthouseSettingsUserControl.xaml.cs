/*
 * WPF view for lighthouse settings that binds to a view model its creator passes in.
 */
using System.Windows.Controls;
using VR.Tool.WpfApp.ViewModels;
using Selvelix.WPF.Utils.Helpers;

namespace VR.Tool.WpfApp.UserControls;

public partial class LighthouseSettingsUserControl : UserControl
{
    public LighthouseSettingsUserControl(LighthouseSettingsViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
