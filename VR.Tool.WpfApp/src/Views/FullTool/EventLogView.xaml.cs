using System.Windows;
using VR.Tool.WpfApp.Localization; 

namespace VR.Tool.WpfApp.Views.FullTool
{
    /// <summary>
    /// Interaction logic for EventLogView.xaml
    /// </summary>
    public partial class EventLogView : Window
    {
        /// <summary>
        /// No view model is passed in; the caller must set DataContext.
        /// </summary>
        public EventLogView()
        {
            InitializeComponent();
        }
    }
}
