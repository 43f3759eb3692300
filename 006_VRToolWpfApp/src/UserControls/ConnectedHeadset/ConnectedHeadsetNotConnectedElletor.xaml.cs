using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls.ConnectedHeadset;

/// <summary>
///     Interaction logic for ConnectedHeadsetNotConnectedVrg.xaml
/// </summary>
public partial class ConnectedHeadsetNotConnectedVrg : UserControl
{
    /// <summary>
    /// Static notice with no view model, so it relies on the inherited DataContext.
    /// </summary>
    public ConnectedHeadsetNotConnectedVrg()
    {
        InitializeComponent();
    }
}
