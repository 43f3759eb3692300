/*
 * Code-behind for a window that only loads its markup; any content and behavior are defined there.
 */
using System.Windows;
using VR.Tool.WpfApp.Localization; 

namespace VR.Tool.WpfApp.Views.FullTool
{
    /// <summary>
    /// Interaction logic for CpuStatsJsonDumpView.xaml
    /// </summary>
    public partial class CpuStatsJsonDumpView : Window
    {
        public CpuStatsJsonDumpView()
        {
            InitializeComponent();
        }
    }
}
