/*
 * Sets up a Bogus faker for a string-typed SelectionPopupViewModel with fixed Submit and Cancel
 * buttons, two fixed items and six-word random text.
 */
using Selvelix.Common.Fakers;
using VR.Tool.Common.Enums;
using VR.Tool.WpfApp.ViewModels.PopupWindow;

namespace VR.Tool.WpfApp.ViewModels.Fakers.PopupWindow;

public sealed class SelectionPopupViewModelFaker : BaseBogusFaker<SelectionPopupViewModel<string>>
{
    public SelectionPopupViewModelFaker()
    {
        Bogus.RuleFor(m => m.Text, f => f.Lorem.Sentence(6));
        Bogus.RuleFor(m => m.ConfirmButtonType, f => PopupButtonType.Submit);
        Bogus.RuleFor(m => m.DeclineButtonType, f => PopupButtonType.Cancel);
        Bogus.RuleFor(m => m.ItemsSource, f => new []{ "Item 1", "Item 2" });
        // Equals the first entry of ItemsSource, so the preselected item is one of the listed
        // choices.
        Bogus.RuleFor(m => m.SelectedItem, f => "Item 1");
    }
}
