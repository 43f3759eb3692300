/*
 * Holds the wizard's strategy for the view to bind to. Setting Strategy raises change
 * notification, so a new strategy replaces the shown flow.
 */
using Selvelix.WPF.Utils.ViewModels;
using VR.Tool.WpfApp.Strategies;

namespace VR.Tool.WpfApp.ViewModels;

public class WizardViewModel : ViewModelBase
{
    private IWizardStrategy _strategy;

    public WizardViewModel()
    {
        // Leaves the strategy null until it is set through the property.
        _strategy = null!;
    }

    public WizardViewModel(IWizardStrategy strategy)
    {
        _strategy = strategy;
    }

    public IWizardStrategy Strategy
    {
        get => _strategy;
        set
        {
            SetProperty(ref _strategy, value);
        }
    }
}
