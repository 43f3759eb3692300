/*
 * Fakes the wizard summary page with a random device type and a result for each wizard page, drawn
 * from a subset of WizardPageResult that differs by page.
 */
using Selvelix.Common.Fakers;
using VR.Tool.Core.Enums;
using VR.Tool.WpfApp.Enums;

namespace VR.Tool.WpfApp.ViewModels.Fakers;

public sealed class WizardSummaryPageViewModelFaker : BaseBogusFaker<WizardSummaryPageViewModel>
{
    public WizardSummaryPageViewModelFaker()
    {
        Bogus.RuleFor(vm => vm.DeviceType,
            f => f.PickRandom<DeviceType>());
        Bogus.RuleFor(vm => vm.ConnectionPageResult,
            f => f.PickRandomParam(WizardPageResult.Connected, WizardPageResult.NotConnected));
        Bogus.RuleFor(vm => vm.ElletorRuntimePageResult,
            f => f.PickRandomParam(WizardPageResult.Installed, WizardPageResult.AlreadyInstalled));
        // Only the hand tracking result can be Skipped; the installer pages pick between Installed
        // and AlreadyInstalled, and the connection page between Connected and NotConnected.
        Bogus.RuleFor(vm => vm.HandTrackingPageResult,
            f => f.PickRandomParam(WizardPageResult.Skipped, WizardPageResult.Installed, WizardPageResult.AlreadyInstalled));
        Bogus.RuleFor(vm => vm.OpenXrPageResult,
            f => f.PickRandomParam(WizardPageResult.Installed, WizardPageResult.AlreadyInstalled));
        Bogus.RuleFor(vm => vm.SteamVrPageResult,
            f => f.PickRandomParam(WizardPageResult.Installed, WizardPageResult.AlreadyInstalled));
    }
}
