/*
 * Code-behind for the ConnectedHeadsetNotConnectedDorranix user control; its constructor only
 * calls InitializeComponent to load the XAML markup.
 */
using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls.ConnectedHeadset;

/// <summary>
///     Interaction logic for ConnectedHeadsetNotConnectedDorranix.xaml
/// </summary>
public partial class ConnectedHeadsetNotConnectedDorranix : UserControl
{
    public ConnectedHeadsetNotConnectedDorranix()
    {
        InitializeComponent();
    }
}
