/*
 * Code-behind for a sensor-data view that only loads its markup.
 */
using System.Windows.Controls;
using Selvelix.WPF.Utils.Helpers;

namespace VR.Tool.WpfApp.UserControls;

public partial class LighthouseSensorsDataUserControl : UserControl
{
    public LighthouseSensorsDataUserControl()
    {
        InitializeComponent();
    }
}
