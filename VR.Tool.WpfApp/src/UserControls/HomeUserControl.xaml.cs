/*
 * Code-behind for a view that only loads its markup and has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace VR.Tool.WpfApp.UserControls;

public partial class HomeUserControl : UserControl
{
    public HomeUserControl()
    {
        InitializeComponent();
    }
}
