/*
 * Creates a WizardHandTrackingDorranixViewModel once with its parameterless constructor and
 * exposes it as a read-only static property.
 */
using VR.Tool.WpfApp.ViewModels.Dorranix;

namespace VR.Tool.WpfApp.DesignData;

public static class WizardHandTrackingPageDesignData
{
    static WizardHandTrackingPageDesignData()
    {
        ViewModel = new WizardHandTrackingDorranixViewModel();
    }

    public static WizardHandTrackingDorranixViewModel ViewModel { get; }
}
