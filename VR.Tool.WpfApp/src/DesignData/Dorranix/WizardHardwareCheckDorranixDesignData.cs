/*
 * Exposes one default-constructed WizardHardwareCheckDorranixViewModel, created once by the static
 * constructor on first use.
 */
using VR.Tool.WpfApp.ViewModels.Dorranix;

namespace VR.Tool.WpfApp.DesignData.Dorranix;

public static class WizardHardwareCheckDorranixDesignData
{
    static WizardHardwareCheckDorranixDesignData()
    {
        ViewModel = new WizardHardwareCheckDorranixViewModel();
    }

    public static WizardHardwareCheckDorranixViewModel ViewModel { get; }
}
