/*
 * Code-behind for a chart user control; its constructor only calls InitializeComponent to load the
 * XAML.
 */
using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls.Charts;

/// <summary>
///     Interaction logic for LcdBacklightPwmChartUserControl.xaml
/// </summary>
public partial class LcdBacklightPwmChartUserControl : UserControl
{
    public LcdBacklightPwmChartUserControl()
    {
        InitializeComponent();
    }
}
