/*
 * Empty view model; its constructor does nothing beyond what ViewModelBase provides.
 */
namespace VR.Tool.WpfApp.ViewModels
{
    public class DocumentationViewModel : Selvelix.WPF.Utils.ViewModels.ViewModelBase
    {
        public DocumentationViewModel()
        {
            
        }
    }
}
