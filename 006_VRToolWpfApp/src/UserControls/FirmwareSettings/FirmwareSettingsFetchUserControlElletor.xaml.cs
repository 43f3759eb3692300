using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls.FirmwareSettings;

/// <summary>
///     Interaction logic for FirmwareSettingsFetchUserControlVrg.xaml
/// </summary>
public partial class FirmwareSettingsFetchUserControlVrg : UserControl
{
    /// <summary>
    /// Fetch panel for firmware settings. It takes no view model, so its bindings rely on a
    /// DataContext inherited from a parent.
    /// </summary>
    public FirmwareSettingsFetchUserControlVrg()
    {
        InitializeComponent();
    }
}
