/*
 * Code-behind for the ConnectedHeadsetNotConnectedElletor user control; its constructor only calls
 * InitializeComponent to load the XAML markup.
 */
using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls.ConnectedHeadset;

/// <summary>
///     Interaction logic for ConnectedHeadsetNotConnectedElletor.xaml
/// </summary>
public partial class ConnectedHeadsetNotConnectedElletor : UserControl
{
    public ConnectedHeadsetNotConnectedElletor()
    {
        InitializeComponent();
    }
}
