/*
 * Fakes the rendering settings view model with the quality option visible and no other rules.
 */
using Selvelix.Common.Fakers;

namespace VR.Tool.WpfApp.ViewModels.Fakers;

public sealed class RenderingSettingsViewModelFaker : BaseBogusFaker<RenderingSettingsViewModel>
{
    public RenderingSettingsViewModelFaker()
    {
        Bogus.RuleFor(vm => vm.IsQualityVisible,
            _ => true);
    }
}
