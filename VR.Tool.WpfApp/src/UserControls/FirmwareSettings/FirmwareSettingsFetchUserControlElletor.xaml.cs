/*
 * Code-behind for the FirmwareSettingsFetchUserControlElletor user control; its constructor only
 * calls InitializeComponent to load the XAML markup.
 */
using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls.FirmwareSettings;

/// <summary>
///     Interaction logic for FirmwareSettingsFetchUserControlElletor.xaml
/// </summary>
public partial class FirmwareSettingsFetchUserControlElletor : UserControl
{
    public FirmwareSettingsFetchUserControlElletor()
    {
        InitializeComponent();
    }
}
