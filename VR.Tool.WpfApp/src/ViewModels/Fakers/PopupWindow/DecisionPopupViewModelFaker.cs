/*
 * Sets up a Bogus faker for DecisionPopupViewModel with six-word placeholder text and random
 * button types.
 */
using Selvelix.Common.Fakers;
using VR.Tool.Common.Enums;
using VR.Tool.WpfApp.ViewModels.PopupWindow;

namespace VR.Tool.WpfApp.ViewModels.Fakers.PopupWindow;

public sealed class DecisionPopupViewModelFaker : BaseBogusFaker<DecisionPopupViewModel>
{
    public DecisionPopupViewModelFaker()
    {
        Bogus.RuleFor(m => m.Text, f => f.Lorem.Sentence(6));
        // Each button type is picked on its own, so both buttons can get the same type.
        Bogus.RuleFor(m => m.ConfirmButtonType, f => f.PickRandom<PopupButtonType>());
        Bogus.RuleFor(m => m.DeclineButtonType, f => f.PickRandom<PopupButtonType>());
    }
}
