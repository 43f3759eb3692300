/*
 * Sets up a Bogus faker for LicenseAgreementPopupViewModel with a short caption, a random confirm
 * button type and very long placeholder text.
 */
using Selvelix.Common.Fakers;
using VR.Tool.Common.Enums;
using VR.Tool.WpfApp.ViewModels.PopupWindow;

namespace VR.Tool.WpfApp.ViewModels.Fakers.PopupWindow;

public sealed class LicenseAgreementPopupViewModelFaker : BaseBogusFaker<LicenseAgreementPopupViewModel>
{
    public LicenseAgreementPopupViewModelFaker()
    {
        Bogus.RuleFor(m => m.Caption, f => f.Lorem.Sentence(2));
        // Produces one 1000-word sentence, so the popup gets a large body of text.
        Bogus.RuleFor(m => m.Text, f => f.Lorem.Sentence(1000));
        Bogus.RuleFor(m => m.ConfirmButtonType, f => f.PickRandom<PopupButtonType>());
    }
}
