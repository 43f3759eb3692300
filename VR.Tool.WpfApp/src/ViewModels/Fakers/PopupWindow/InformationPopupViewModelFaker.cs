/*
 * Sets up a Bogus faker for InformationPopupViewModel: the popup type is fixed to Information,
 * caption and text are placeholder sentences, and the confirm button type is random.
 */
using Selvelix.Common.Fakers;
using VR.Tool.Common.Enums;
using VR.Tool.WpfApp.Enums;
using VR.Tool.WpfApp.ViewModels.PopupWindow;

namespace VR.Tool.WpfApp.ViewModels.Fakers.PopupWindow;

public sealed class InformationPopupViewModelFaker : BaseBogusFaker<InformationPopupViewModel>
{
    public InformationPopupViewModelFaker()
    {
        Bogus.RuleFor(m => m.InformationPopupType, f => InformationPopupType.Information);
        Bogus.RuleFor(m => m.Caption, f => f.Lorem.Sentence(2));
        // Gives a fifteen-word body under the two-word caption.
        Bogus.RuleFor(m => m.Text, f => f.Lorem.Sentence(15));
        Bogus.RuleFor(m => m.ConfirmButtonType, f => f.PickRandom<PopupButtonType>());
    }
}
