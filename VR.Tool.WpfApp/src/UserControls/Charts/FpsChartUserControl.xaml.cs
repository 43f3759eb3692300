using System.Windows.Controls;

namespace VR.Tool.WpfApp.UserControls.Charts;

/// <summary>
///     Interaction logic for FpsChartUserControl.xaml
/// </summary>
public partial class FpsChartUserControl : UserControl
{
    /// <summary>
    /// Has no view model of its own. Chart data comes from the inherited DataContext.
    /// </summary>
    public FpsChartUserControl()
    {
        InitializeComponent();
    }
}
