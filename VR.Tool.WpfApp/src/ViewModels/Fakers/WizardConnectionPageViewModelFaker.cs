/*
 * Fakes the connection wizard page with a random device type and random cable flags, while the
 * check requirement and forward navigation are always on.
 */
using Selvelix.Common.Fakers;
using VR.Tool.Core.Enums;

namespace VR.Tool.WpfApp.ViewModels.Fakers;

public sealed class WizardConnectionPageViewModelFaker : BaseBogusFaker<WizardConnectionPageViewModel>
{
    public WizardConnectionPageViewModelFaker()
    {
        // The three connection flags are drawn independently, so any of the eight combinations can
        // appear.
        Bogus.RuleFor(vm => vm.IsDisplayPortConnected,
            f => f.Random.Bool());
        Bogus.RuleFor(vm => vm.IsUsbConnected,
            f => f.Random.Bool());
        Bogus.RuleFor(vm => vm.IsDcConnected,
            f => f.Random.Bool());
        Bogus.RuleFor(vm => vm.IsMrCheckRequired,
            _ => true);
        Bogus.RuleFor(vm => vm.IsEnabledToGoNext,
            _ => true);
        Bogus.RuleFor(vm => vm.DeviceType,
            f => f.PickRandom<DeviceType>());
    }
}
