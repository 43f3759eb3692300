/*
 * Sets up a Bogus faker for WaitingPopupViewModel with six-word placeholder text and
 * IsIndeterminate fixed to true.
 */
using Selvelix.Common.Fakers;
using VR.Tool.WpfApp.ViewModels.PopupWindow;

namespace VR.Tool.WpfApp.ViewModels.Fakers.PopupWindow;

public sealed class WaitingPopupViewModelFaker : BaseBogusFaker<WaitingPopupViewModel>
{
    public WaitingPopupViewModelFaker()
    {
        Bogus.RuleFor(m => m.Text, f => f.Lorem.Sentence(6));
        Bogus.RuleFor(m => m.IsIndeterminate, f => true);
    }
}
