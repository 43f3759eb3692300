using System.Windows;
using VR.Tool.WpfApp.Localization; 

namespace VR.Tool.WpfApp.Views.FullTool
{
    /// <summary>
    /// Interaction logic for NvmDumpView.xaml
    /// </summary>
    public partial class NvmDumpView : Window
    {
        /// <summary>
        /// No view model is passed in; the caller must set DataContext.
        /// </summary>
        public NvmDumpView()
        {
            InitializeComponent();
        }
    }
}
