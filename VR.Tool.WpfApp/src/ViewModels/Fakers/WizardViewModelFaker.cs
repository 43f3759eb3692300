/*
 * Fakes the wizard view model with a strategy that has no selected page and no background image,
 * three null content entries, and the back button visible.
 */
using System.Collections.ObjectModel;
using Selvelix.Common.Fakers;
using VR.Tool.WpfApp.Strategies;

namespace VR.Tool.WpfApp.ViewModels.Fakers;

public sealed class WizardViewModelFaker : BaseBogusFaker<WizardViewModel>
{
    public WizardViewModelFaker()
    {
        Bogus.RuleFor(vm => vm.Strategy,
            (f => new ElletorWizardStrategy()
            {
                SelectedViewModel = null,
                Content = new ObservableCollection<WizardPageViewModelBase>() { null, null, null },
                BackgroundImageSource = null,
                IsNavigateBackButtonVisible = true
            }));
    }
}
