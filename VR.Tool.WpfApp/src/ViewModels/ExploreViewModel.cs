/*
 * Empty view model for the explore view, holding no state or commands.
 */
using Selvelix.WPF.Utils.ViewModels;

namespace VR.Tool.WpfApp.ViewModels;

public class ExploreViewModel : ViewModelBase
{
    public ExploreViewModel()
    {
        
    }
}
