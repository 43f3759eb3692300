/*
 * Exposes one default-constructed WizardTrackingSystemPageViewModel, created once by the static
 * constructor on first use.
 */
using VR.Tool.WpfApp.ViewModels;

namespace VR.Tool.WpfApp.DesignData;

public static class WizardTrackingSystemPageDesignData
{
    static WizardTrackingSystemPageDesignData()
    {
        ViewModel = new WizardTrackingSystemPageViewModel();
    }

    public static WizardTrackingSystemPageViewModel ViewModel { get; }
}
