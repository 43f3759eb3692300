using Selvelix.WPF.Utils.Windows;

namespace VR.Tool.WpfApp.PopupWindows
{
    /// <summary>
    /// Interaction logic for PopupWindow.xaml
    /// </summary>
    public partial class PopupWindow : BaseWindow
    {
        /// <summary>
        /// This popup derives from BaseWindow, unlike the other popups, which derive from Window.
        /// </summary>
        public PopupWindow()
        {
            InitializeComponent();
        }
    }
}
