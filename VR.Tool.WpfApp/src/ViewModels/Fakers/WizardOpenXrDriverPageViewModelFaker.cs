/*
 * Fakes the driver installation wizard page with three independent random flags for going next,
 * starting installation and skipping, while the status always stays InProgress.
 */
using Selvelix.Common.Fakers;
using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.ViewModels.Fakers;

public sealed class WizardOpenXrDriverPageViewModelFaker : BaseBogusFaker<WizardOpenXrDriverPageViewModel>
{
    public WizardOpenXrDriverPageViewModelFaker()
    {
        Bogus.RuleFor(vm => vm.IsEnabledToGoNext,
            f => f.Random.Bool());
        Bogus.RuleFor(vm => vm.IsEnabledToStartInstallation,
            f => f.Random.Bool());
        Bogus.RuleFor(vm => vm.IsEnabledToSkip,
            f => f.Random.Bool());
        Bogus.RuleFor(vm => vm.InstallationStatus,
            f => InstallationStatus.InProgress);
    }
}
