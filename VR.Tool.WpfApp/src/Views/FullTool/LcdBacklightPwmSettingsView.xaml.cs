/*
 * Window code-behind with nothing beyond loading its markup, so its content and behavior live
 * entirely in the XAML.
 */
using System.Windows;
using VR.Tool.WpfApp.Localization; 

namespace VR.Tool.WpfApp.Views.FullTool
{
    /// <summary>
    /// Interaction logic for LcdBacklightPwmSettingsView.xaml
    /// </summary>
    public partial class LcdBacklightPwmSettingsView : Window
    {
        public LcdBacklightPwmSettingsView()
        {
            InitializeComponent();
        }
    }
}
