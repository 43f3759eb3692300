/*
 * Adds no rules of its own for the main window view model.
 */
using Selvelix.Common.Fakers;

namespace VR.Tool.WpfApp.ViewModels.Fakers;

public sealed class MainWindowViewModelFaker : BaseBogusFaker<MainWindowViewModel>
{
    public MainWindowViewModelFaker()
    {
    }
}
