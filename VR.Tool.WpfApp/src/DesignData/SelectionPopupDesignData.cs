/*
 * Generates a string-typed SelectionPopupViewModel from its faker once, when the class is first
 * used, and exposes it through a read-only static property.
 */
using VR.Tool.WpfApp.ViewModels;
using VR.Tool.WpfApp.ViewModels.Fakers.PopupWindow;
using VR.Tool.WpfApp.ViewModels.PopupWindow;

namespace VR.Tool.WpfApp.DesignData;

public static class SelectionPopupDesignData
{
    static SelectionPopupDesignData()
    {
        ViewModel = new SelectionPopupViewModelFaker().Generate();
    }

    public static SelectionPopupViewModel<string> ViewModel { get; }
}
