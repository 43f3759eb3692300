/*
 * Fakes the runtime installation wizard page with independent random flags for going next and
 * starting installation, and a status picked from all InstallationStatus values, so any flag pair
 * can meet any status.
 */
using Selvelix.Common.Fakers;
using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.ViewModels.Fakers;

public sealed class WizardElletorRuntimeViewModelFaker : BaseBogusFaker<WizardElletorRuntimeViewModel>
{
    public WizardElletorRuntimeViewModelFaker()
    {
        Bogus.RuleFor(vm => vm.IsEnabledToGoNext,
            f => f.Random.Bool());
        Bogus.RuleFor(vm => vm.IsEnabledToStartInstallation,
            f => f.Random.Bool());
        Bogus.RuleFor(vm => vm.InstallationStatus,
            f => f.PickRandom<InstallationStatus>());
    }
}
