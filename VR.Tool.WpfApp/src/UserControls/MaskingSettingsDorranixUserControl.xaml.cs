/*
 * WPF view for masking settings that binds to a MaskingSettingsViewModel its creator passes in,
 * set before the markup loads.
 */
using System.Windows.Controls;
using System.Windows;
using VR.Tool.WpfApp.ViewModels;
using Selvelix.WPF.Utils.Helpers;

namespace VR.Tool.WpfApp.UserControls;

public partial class MaskingSettingsDorranixUserControl : UserControl
{
    public MaskingSettingsDorranixUserControl(MaskingSettingsViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
    }
}
