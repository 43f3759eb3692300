/*
 * Generates one WaitingPopupViewModel from its popup faker when the class is first used and
 * exposes it through a read-only static property.
 */
using VR.Tool.WpfApp.ViewModels;
using VR.Tool.WpfApp.ViewModels.Fakers.PopupWindow;
using VR.Tool.WpfApp.ViewModels.PopupWindow;

namespace VR.Tool.WpfApp.DesignData;

public static class WaitingPopupDesignData
{
    static WaitingPopupDesignData()
    {
        ViewModel = new WaitingPopupViewModelFaker().Generate();
    }

    public static WaitingPopupViewModel ViewModel { get; }
}
