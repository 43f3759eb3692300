/*
 * Fakes a driver installation wizard page with random go-next and start-installation flags and a
 * status picked from every InstallationStatus value, each drawn independently.
 */
using Selvelix.Common.Fakers;
using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.ViewModels.Fakers;

public sealed class WizardSteamVrDriverPageViewModelFaker : BaseBogusFaker<WizardSteamVrDriverPageViewModel>
{
    public WizardSteamVrDriverPageViewModelFaker()
    {
        Bogus.RuleFor(vm => vm.IsEnabledToGoNext,
            f => f.Random.Bool());
        Bogus.RuleFor(vm => vm.IsEnabledToStartInstallation,
            f => f.Random.Bool());
        Bogus.RuleFor(vm => vm.InstallationStatus,
            f => f.PickRandom<InstallationStatus>());
    }
}
