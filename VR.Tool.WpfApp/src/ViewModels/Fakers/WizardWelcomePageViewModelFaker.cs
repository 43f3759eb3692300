/*
 * Fakes the welcome page with a device type always picked from the enum, never null, and going
 * next always allowed.
 */
using Selvelix.Common.Fakers;
using VR.Tool.Core.Enums;

namespace VR.Tool.WpfApp.ViewModels.Fakers;

public sealed class WizardWelcomePageViewModelFaker : BaseBogusFaker<WizardWelcomePageViewModel>
{
    public WizardWelcomePageViewModelFaker()
    {
        Bogus.RuleFor(wm => wm.SelectedDeviceType,
            f => (DeviceType?) f.PickRandom<DeviceType>());
        Bogus.RuleFor(wm => wm.IsAllowedToGoNext,
            f => true);
    }
}
